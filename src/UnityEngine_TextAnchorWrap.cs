/*
 * Exposes the TextAnchor enum to Lua: each of its nine named members gets a getter that pushes the
 * constant, and IntToEnum converts a Lua number into the enum type. All registration calls sit
 * between BeginEnum and EndEnum. The getters read no arguments and cannot throw, so they carry no
 * try/catch, and each returns 1 to report the single pushed value.
 */
using System;
using LuaInterface;

public class UnityEngine_TextAnchorWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.TextAnchor));
		// Each member is registered with a null setter, so only reading is wired up from Lua.
		L.RegVar("UpperLeft", get_UpperLeft, null);
		L.RegVar("UpperCenter", get_UpperCenter, null);
		L.RegVar("UpperRight", get_UpperRight, null);
		L.RegVar("MiddleLeft", get_MiddleLeft, null);
		L.RegVar("MiddleCenter", get_MiddleCenter, null);
		L.RegVar("MiddleRight", get_MiddleRight, null);
		L.RegVar("LowerLeft", get_LowerLeft, null);
		L.RegVar("LowerCenter", get_LowerCenter, null);
		L.RegVar("LowerRight", get_LowerRight, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpperLeft(IntPtr L)
	{
		// The constant itself is pushed; the remaining getters differ only in which member they
		// push.
		ToLua.Push(L, UnityEngine.TextAnchor.UpperLeft);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpperCenter(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.TextAnchor.UpperCenter);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpperRight(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.TextAnchor.UpperRight);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MiddleLeft(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.TextAnchor.MiddleLeft);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MiddleCenter(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.TextAnchor.MiddleCenter);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MiddleRight(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.TextAnchor.MiddleRight);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LowerLeft(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.TextAnchor.LowerLeft);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LowerCenter(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.TextAnchor.LowerCenter);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LowerRight(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.TextAnchor.LowerRight);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber yields 0 for a non-numeric argument, and the int cast truncates toward
		// zero, so 4.6 becomes 4.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// No range check is made: a number outside the defined members still casts to a TextAnchor
		// holding that number.
		UnityEngine.TextAnchor o = (UnityEngine.TextAnchor)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
