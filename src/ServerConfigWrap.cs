/*
 * Publishes nineteen ServerConfig URL strings to Lua as a static library table named ServerConfig,
 * each readable and writable. Getters push the current string and return one value. Setters take
 * the new value from stack slot 2, require a Lua string, assign it and return nothing. A rejected
 * value surfaces in Lua as an error and leaves the field at its previous string.
 */
using System;
using LuaInterface;

public class ServerConfigWrap
{
	public static void Register(LuaState L)
	{
		// Lua scripts reach these as ServerConfig.LoginUrl and so on. The first RegVar argument is
		// the Lua key, which here matches the C# member name.
		L.BeginStaticLibs("ServerConfig");
		L.RegVar("LoginUrl", get_LoginUrl, set_LoginUrl);
		L.RegVar("RegistUrl", get_RegistUrl, set_RegistUrl);
		L.RegVar("CreateUrl", get_CreateUrl, set_CreateUrl);
		L.RegVar("EnterUrl", get_EnterUrl, set_EnterUrl);
		L.RegVar("AnnouncementUrl", get_AnnouncementUrl, set_AnnouncementUrl);
		L.RegVar("CheckNameUrl", get_CheckNameUrl, set_CheckNameUrl);
		L.RegVar("StatisticalUrl", get_StatisticalUrl, set_StatisticalUrl);
		L.RegVar("GameRankUrl", get_GameRankUrl, set_GameRankUrl);
		L.RegVar("GameServerListUrl", get_GameServerListUrl, set_GameServerListUrl);
		L.RegVar("GameSelectServerUrl", get_GameSelectServerUrl, set_GameSelectServerUrl);
		L.RegVar("QuickSDKLoginUrl", get_QuickSDKLoginUrl, set_QuickSDKLoginUrl);
		L.RegVar("IAPCheckUrl", get_IAPCheckUrl, set_IAPCheckUrl);
		L.RegVar("IAPPPayUrl", get_IAPPPayUrl, set_IAPPPayUrl);
		L.RegVar("ChatUrl", get_ChatUrl, set_ChatUrl);
		L.RegVar("MaYaLoginUrl", get_MaYaLoginUrl, set_MaYaLoginUrl);
		L.RegVar("HaiWaiLoginUrl", get_HaiWaiLoginUrl, set_HaiWaiLoginUrl);
		L.RegVar("HaiWaiOffPayUrl", get_HaiWaiOffPayUrl, set_HaiWaiOffPayUrl);
		L.RegVar("HaiWaiIosPayUrl", get_HaiWaiIosPayUrl, set_HaiWaiIosPayUrl);
		L.RegVar("HaiWaiGooglePayUrl", get_HaiWaiGooglePayUrl, set_HaiWaiGooglePayUrl);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LoginUrl(IntPtr L)
	{
		// Getters have no try block: they read the static value at call time and push it as the
		// single result.
		LuaDLL.lua_pushstring(L, ServerConfig.LoginUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LoginUrl(IntPtr L)
	{
		try
		{
			// Slot 2 carries the value assigned in ServerConfig.LoginUrl = s. No setter here reads
			// slot 1.
			string arg0 = ToLua.CheckString(L, 2);
			// This line is reached only after CheckString succeeds, so a wrong-typed value never
			// overwrites LoginUrl.
			ServerConfig.LoginUrl = arg0;
			// Zero results are returned, since an assignment from Lua produces no values.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RegistUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.RegistUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_RegistUrl(IntPtr L)
	{
		try
		{
			// RegistUrl follows the same order as the LoginUrl setter: check slot 2, then assign.
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.RegistUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CreateUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.CreateUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CreateUrl(IntPtr L)
	{
		try
		{
			// No format check is made on the string, so any Lua string, including an empty one,
			// replaces CreateUrl.
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.CreateUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_EnterUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.EnterUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_EnterUrl(IntPtr L)
	{
		try
		{
			// A boolean or table in slot 2 is rejected here, and EnterUrl keeps its old value.
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.EnterUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_AnnouncementUrl(IntPtr L)
	{
		// AnnouncementUrl is read on every call, so Lua sees whatever value the static member
		// holds at that moment.
		LuaDLL.lua_pushstring(L, ServerConfig.AnnouncementUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_AnnouncementUrl(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.AnnouncementUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CheckNameUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.CheckNameUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_CheckNameUrl(IntPtr L)
	{
		try
		{
			// The new CheckNameUrl string is stored as given, with no trimming or validation.
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.CheckNameUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_StatisticalUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.StatisticalUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_StatisticalUrl(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.StatisticalUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GameRankUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.GameRankUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GameRankUrl(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.GameRankUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GameServerListUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.GameServerListUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GameServerListUrl(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.GameServerListUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GameSelectServerUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.GameSelectServerUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_GameSelectServerUrl(IntPtr L)
	{
		try
		{
			// GameSelectServerUrl is written only after the type check passes, like every setter
			// in this table.
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.GameSelectServerUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_QuickSDKLoginUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.QuickSDKLoginUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_QuickSDKLoginUrl(IntPtr L)
	{
		try
		{
			// QuickSDKLoginUrl is handled exactly like LoginUrl: type check on slot 2, then
			// assignment.
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.QuickSDKLoginUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IAPCheckUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.IAPCheckUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IAPCheckUrl(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.IAPCheckUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IAPPPayUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.IAPPPayUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IAPPPayUrl(IntPtr L)
	{
		try
		{
			// The setter for IAPPPayUrl has the same single-argument shape. An error raised here
			// comes from the catch below.
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.IAPPPayUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ChatUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.ChatUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ChatUrl(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.ChatUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MaYaLoginUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.MaYaLoginUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_MaYaLoginUrl(IntPtr L)
	{
		try
		{
			// MaYaLoginUrl, like the other entries, can be replaced at any time from Lua.
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.MaYaLoginUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HaiWaiLoginUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.HaiWaiLoginUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HaiWaiLoginUrl(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.HaiWaiLoginUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HaiWaiOffPayUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.HaiWaiOffPayUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HaiWaiOffPayUrl(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.HaiWaiOffPayUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HaiWaiIosPayUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.HaiWaiIosPayUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HaiWaiIosPayUrl(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.HaiWaiIosPayUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_HaiWaiGooglePayUrl(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, ServerConfig.HaiWaiGooglePayUrl);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_HaiWaiGooglePayUrl(IntPtr L)
	{
		try
		{
			// The last of the nineteen entries follows the same check-then-assign order as the
			// rest.
			string arg0 = ToLua.CheckString(L, 2);
			ServerConfig.HaiWaiGooglePayUrl = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
