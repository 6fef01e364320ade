/*
 * Publishes three static SDKConfig members to Lua as a static library table named SDKConfig, each
 * with a getter and a setter. Getters push the current value without a try block. Setters read the
 * new value from stack slot 2, check its Lua type and assign it. A failed check becomes a Lua
 * error.
 */
using System;
using LuaInterface;

public class SDKConfigWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("SDKConfig");
		L.RegVar("UserJsonInfo", get_UserJsonInfo, set_UserJsonInfo);
		L.RegVar("IsLogin", get_IsLogin, set_IsLogin);
		L.RegVar("sdkType", get_sdkType, set_sdkType);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UserJsonInfo(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, SDKConfig.UserJsonInfo);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UserJsonInfo(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			SDKConfig.UserJsonInfo = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsLogin(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, SDKConfig.IsLogin);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsLogin(IntPtr L)
	{
		try
		{
			// A non-boolean value raises here, so Lua truthiness such as 1 or a string is not
			// accepted.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			SDKConfig.IsLogin = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_sdkType(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, SDKConfig.sdkType);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_sdkType(IntPtr L)
	{
		try
		{
			// The value is read as a double and truncated to int, so 2.5 becomes 2. The getter
			// pushes it back as a Lua integer.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			SDKConfig.sdkType = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
