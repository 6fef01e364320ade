/*
 * Makes DG.Tweening.PathMode usable from Lua. Four getters registered with no setter push Ignore,
 * Full3D, TopDown2D and Sidescroller2D, and IntToEnum maps a number onto the enum.
 */
using System;
using LuaInterface;

public class DG_Tweening_PathModeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(DG.Tweening.PathMode));
		// A null setter leaves each value read-only in Lua.
		L.RegVar("Ignore", get_Ignore, null);
		L.RegVar("Full3D", get_Full3D, null);
		L.RegVar("TopDown2D", get_TopDown2D, null);
		L.RegVar("Sidescroller2D", get_Sidescroller2D, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Ignore(IntPtr L)
	{
		ToLua.Push(L, DG.Tweening.PathMode.Ignore);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Full3D(IntPtr L)
	{
		ToLua.Push(L, DG.Tweening.PathMode.Full3D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_TopDown2D(IntPtr L)
	{
		ToLua.Push(L, DG.Tweening.PathMode.TopDown2D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Sidescroller2D(IntPtr L)
	{
		ToLua.Push(L, DG.Tweening.PathMode.Sidescroller2D);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Truncates the Lua number, so 1.9 becomes 1, and casts it without checking that PathMode
		// defines that value.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		DG.Tweening.PathMode o = (DG.Tweening.PathMode)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
