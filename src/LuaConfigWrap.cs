/*
 * Publishes LuaConfig's static settings to Lua as properties, along with a constant, a constructor
 * and two functions. Getters push the current static value and report one result. Setters read the
 * new value from stack index 2, convert it to the C# type, assign it and report no results. All
 * members are reached through the LuaConfig type rather than an instance, so a write from Lua is
 * seen at once by C# code and by every later read from Lua.
 */
using System;
using LuaInterface;

public class LuaConfigWrap
{
	/// <summary>
	/// Entries registered with a null setter can be read from Lua, but no assignment path exists
	/// for them here.
	/// </summary>
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaConfig), typeof(object));
		L.RegFunction("SetLanguage", SetLanguage);
		L.RegFunction("GetLanguage", GetLanguage);
		L.RegFunction("New", _CreateLuaConfig);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Lua reads the literal 30 fixed at registration time. It is not tied to any LuaConfig
		// member.
		L.RegConstant("FrameRate", 30);
		L.RegVar("GameName", get_GameName, null);
		L.RegVar("FrameworkName", get_FrameworkName, null);
		L.RegVar("LuaTempDir", get_LuaTempDir, null);
		L.RegVar("GamePrefix", get_GamePrefix, null);
		L.RegVar("ExtName", get_ExtName, null);
		L.RegVar("MD5_File", get_MD5_File, null);
		L.RegVar("LocalFileName", get_LocalFileName, null);
		L.RegVar("DebugMode", get_DebugMode, set_DebugMode);
		L.RegVar("UpdateMode", get_UpdateMode, set_UpdateMode);
		L.RegVar("LuaBundleMode", get_LuaBundleMode, set_LuaBundleMode);
		L.RegVar("LocalVersion", get_LocalVersion, set_LocalVersion);
		L.RegVar("WebVersion", get_WebVersion, set_WebVersion);
		L.RegVar("Language", get_Language, set_Language);
		L.RegVar("Extranet", get_Extranet, set_Extranet);
		L.RegVar("IsLog", get_IsLog, set_IsLog);
		L.RegVar("Host", get_Host, set_Host);
		L.RegVar("Port", get_Port, set_Port);
		L.RegVar("PlayerId", get_PlayerId, set_PlayerId);
		L.RegVar("LoginKey", get_LoginKey, set_LoginKey);
		L.RegVar("LoginUid", get_LoginUid, set_LoginUid);
		L.RegVar("ServerId", get_ServerId, set_ServerId);
		L.RegVar("useIAP", get_useIAP, set_useIAP);
		L.RegVar("showVip", get_showVip, set_showVip);
		L.RegVar("UseSDK", get_UseSDK, set_UseSDK);
		L.RegVar("SecretKey", get_SecretKey, set_SecretKey);
		L.RegVar("UseAssetBundle", get_UseAssetBundle, set_UseAssetBundle);
		L.RegVar("ExtranetTest", get_ExtranetTest, set_ExtranetTest);
		L.RegVar("ServerName", get_ServerName, set_ServerName);
		L.RegVar("FrameworkRoot", get_FrameworkRoot, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetLanguage(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Lua numbers arrive as doubles, and the int cast truncates toward zero.
			// SetLanguage(2.9) passes 2, and -1.5 passes -1.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			LuaConfig.SetLanguage(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetLanguage(IntPtr L)
	{
		try
		{
			// The count must be zero, so passing any value, even an explicit nil, fails the check.
			ToLua.CheckArgsCount(L, 0);
			LuaConfig.GetLanguage();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLuaConfig(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments. LuaConfig.New(x) reaches the else branch and raises a Lua
			// error instead of ignoring the extra value.
			if (count == 0)
			{
				LuaConfig obj = new LuaConfig();
				// The new instance is wrapped as userdata so Lua holds a reference to it, and one
				// result is reported.
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaConfig.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GameName(IntPtr L)
	{
		// The current string is read on every access, so a change made on the C# side shows up on
		// the next read from Lua.
		LuaDLL.lua_pushstring(L, LuaConfig.GameName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FrameworkName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.FrameworkName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LuaTempDir(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.LuaTempDir);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_GamePrefix(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.GamePrefix);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExtName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.ExtName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_MD5_File(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.MD5_File);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LocalFileName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.LocalFileName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DebugMode(IntPtr L)
	{
		// The C# bool maps directly to a Lua boolean, so Lua sees true or false, never 1 or 0.
		LuaDLL.lua_pushboolean(L, LuaConfig.DebugMode);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_DebugMode(IntPtr L)
	{
		try
		{
			// Index 1 is the receiver of the assignment and index 2 the value. luaL_checkboolean
			// rejects numbers, so DebugMode = 1 raises a Lua error instead of being treated as
			// true.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.DebugMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UpdateMode(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, LuaConfig.UpdateMode);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UpdateMode(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.UpdateMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LuaBundleMode(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, LuaConfig.LuaBundleMode);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LuaBundleMode(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.LuaBundleMode = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LocalVersion(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.LocalVersion);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LocalVersion(IntPtr L)
	{
		try
		{
			// The version is stored as the exact string Lua passes. It is not parsed or compared
			// here.
			string arg0 = ToLua.CheckString(L, 2);
			LuaConfig.LocalVersion = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_WebVersion(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.WebVersion);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_WebVersion(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			LuaConfig.WebVersion = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Language(IntPtr L)
	{
		// Pushed as a Lua integer. Assigning Language from Lua writes the property directly
		// through set_Language, while SetLanguage calls the method, so the two paths run different
		// C# code.
		LuaDLL.lua_pushinteger(L, LuaConfig.Language);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Language(IntPtr L)
	{
		try
		{
			// Same truncating cast as SetLanguage: assigning 3.7 stores 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaConfig.Language = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Extranet(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, LuaConfig.Extranet);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Extranet(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.Extranet = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_IsLog(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, LuaConfig.IsLog);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_IsLog(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.IsLog = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Host(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.Host);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Host(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			LuaConfig.Host = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Port(IntPtr L)
	{
		// Port is pushed as a string, not a number. So in Lua, port == 8080 is false even when the
		// value is "8080".
		LuaDLL.lua_pushstring(L, LuaConfig.Port);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Port(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			LuaConfig.Port = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_PlayerId(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, LuaConfig.PlayerId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_PlayerId(IntPtr L)
	{
		try
		{
			// Ids pass through the same double-to-int cast, so 12.0 stores 12 and a fractional
			// part is dropped.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaConfig.PlayerId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LoginKey(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.LoginKey);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LoginKey(IntPtr L)
	{
		try
		{
			string arg0 = ToLua.CheckString(L, 2);
			LuaConfig.LoginKey = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_LoginUid(IntPtr L)
	{
		LuaDLL.lua_pushinteger(L, LuaConfig.LoginUid);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_LoginUid(IntPtr L)
	{
		try
		{
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaConfig.LoginUid = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ServerId(IntPtr L)
	{
		// Read back with lua_pushinteger, so a value written as 5.9 returns to Lua as 5.
		LuaDLL.lua_pushinteger(L, LuaConfig.ServerId);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ServerId(IntPtr L)
	{
		try
		{
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			LuaConfig.ServerId = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_useIAP(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, LuaConfig.useIAP);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_useIAP(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.useIAP = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_showVip(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, LuaConfig.showVip);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_showVip(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.showVip = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UseSDK(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, LuaConfig.UseSDK);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UseSDK(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.UseSDK = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_SecretKey(IntPtr L)
	{
		// This getter uses ToLua.Push with the byte array rather than lua_pushstring.
		ToLua.Push(L, LuaConfig.SecretKey);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_SecretKey(IntPtr L)
	{
		try
		{
			// Only a value that CheckObject accepts as byte[] is stored. Anything else becomes a
			// Lua error through the catch.
			byte[] arg0 = (byte[])ToLua.CheckObject(L, 2, typeof(byte[]));
			LuaConfig.SecretKey = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_UseAssetBundle(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, LuaConfig.UseAssetBundle);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_UseAssetBundle(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.UseAssetBundle = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ExtranetTest(IntPtr L)
	{
		LuaDLL.lua_pushboolean(L, LuaConfig.ExtranetTest);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ExtranetTest(IntPtr L)
	{
		try
		{
			bool arg0 = LuaDLL.luaL_checkboolean(L, 2);
			LuaConfig.ExtranetTest = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ServerName(IntPtr L)
	{
		LuaDLL.lua_pushstring(L, LuaConfig.ServerName);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_ServerName(IntPtr L)
	{
		try
		{
			// The server name is kept as the string given, with no trimming or validation in this
			// wrapper.
			string arg0 = ToLua.CheckString(L, 2);
			LuaConfig.ServerName = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FrameworkRoot(IntPtr L)
	{
		try
		{
			// The try block turns any exception thrown while FrameworkRoot is read into a Lua
			// error.
			LuaDLL.lua_pushstring(L, LuaConfig.FrameworkRoot);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
