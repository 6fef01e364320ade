/*
 * Exposes RInput's Scale and DoubleClick to Lua as read-only fields. DoubleClick is settled once
 * per frame, so Lua and C# reads in the same frame agree.
 */
using System;
using LuaInterface;

public class RInputWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("RInput");
		L.RegVar("Scale", get_Scale, null);
		L.RegVar("DoubleClick", get_DoubleClick, null);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Scale(IntPtr L)
	{
		try
		{
			// Scale is 0 unless exactly two touches are down.
			LuaDLL.lua_pushnumber(L, RInput.Scale);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DoubleClick(IntPtr L)
	{
		try
		{
			LuaDLL.lua_pushboolean(L, RInput.DoubleClick);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
