/*
 * Exposes GridLayoutGroup.Corner to Lua: the four corners are fields whose getters push the value
 * when read, and IntToEnum maps a Lua number to a Corner.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_GridLayoutGroup_CornerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.UI.GridLayoutGroup.Corner));
		L.RegVar("UpperLeft", get_UpperLeft, null);
		L.RegVar("UpperRight", get_UpperRight, null);
		L.RegVar("LowerLeft", get_LowerLeft, null);
		L.RegVar("LowerRight", get_LowerRight, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpperLeft(IntPtr L)
	{
		// Each getter pushes exactly one value and returns 1, the number of results Lua receives.
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Corner.UpperLeft);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpperRight(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Corner.UpperRight);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LowerLeft(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Corner.LowerLeft);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LowerRight(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Corner.LowerRight);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Non-numeric input reads as 0, and fractions truncate toward zero, so -0.5 and 0.5 both
		// give the member whose value is 0.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.UI.GridLayoutGroup.Corner o = (UnityEngine.UI.GridLayoutGroup.Corner)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
