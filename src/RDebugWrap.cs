/*
 * Exposes the static RDebug class to Lua as a library of three logging functions plus the Enable
 * switch. Each callback reads its argument off the Lua stack and forwards it. A call made while
 * Enable is false still has its argument count checked but logs nothing.
 */
using System;
using LuaInterface;

public class RDebugWrap
{
	public static void Register(LuaState L)
	{
		// As a static library it is called with a dot, as in RDebug.Log(x), so no instance
		// occupies stack index 1.
		L.BeginStaticLibs("RDebug");
		L.RegFunction("Log", Log);
		L.RegFunction("LogWarning", LogWarning);
		L.RegFunction("LogError", LogError);
		L.RegVar("Enable", get_Enable, set_Enable);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Log(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Any Lua value is accepted because it is read as a plain object.
			object arg0 = ToLua.ToVarObject(L, 1);
			RDebug.Log(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogWarning(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			object arg0 = ToLua.ToVarObject(L, 1);
			RDebug.LogWarning(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LogError(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			object arg0 = ToLua.ToVarObject(L, 1);
			RDebug.LogError(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Enable(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, RDebug.Enable);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Enable(IntPtr L)
	{
		try
		{
			// The new value is read from stack index 2, and a non-boolean raises a Lua error
			// instead of changing Enable.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			RDebug.Enable = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
