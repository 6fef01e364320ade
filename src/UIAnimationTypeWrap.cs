/*
 * Exposes the UIAnimationType enum to Lua as read-only values, plus IntToEnum, which converts a
 * Lua number into the enum.
 */
using System;
using LuaInterface;

public class UIAnimationTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UIAnimationType));
		L.RegVar("CenterScale", get_CenterScale, null);
		L.RegVar("RightToLeft", get_RightToLeft, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CenterScale(IntPtr L)
	{
		ToLua.Push(L, UIAnimationType.CenterScale);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RightToLeft(IntPtr L)
	{
		ToLua.Push(L, UIAnimationType.RightToLeft);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// There is no range check: any int is cast as is, and a non-number reads as 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UIAnimationType o = (UIAnimationType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
