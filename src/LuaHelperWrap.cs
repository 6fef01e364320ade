/*
 * Exposes LuaHelper's static methods to Lua as a plain function table with no class or instances.
 * Most entries take no arguments and hand Lua a manager object. Others read and write values by
 * string key, and GetType, GetBool and GetFloat choose an overload from the argument count and
 * types. Two more forward a Lua callback and its input to LuaHelper. Each wrapper validates the
 * stack, calls the matching LuaHelper method, returns the number of values pushed and converts C#
 * exceptions into Lua errors.
 */
using System;
using LuaInterface;

public class LuaHelperWrap
{
	public static void Register(LuaState L)
	{
		// BeginStaticLibs builds a module table rather than a class. Lua calls these with a dot,
		// as in LuaHelper.GetBool("key"), and no self argument is counted.
		L.BeginStaticLibs("LuaHelper");
		L.RegFunction("GetType", GetType);
		L.RegFunction("GetPanelManager", GetPanelManager);
		L.RegFunction("GetResManager", GetResManager);
		L.RegFunction("GetTalkingDataMgr", GetTalkingDataMgr);
		L.RegFunction("GetLuaManager", GetLuaManager);
		L.RegFunction("GetSoundManager", GetSoundManager);
		L.RegFunction("GetSocketManager", GetSocketManager);
		L.RegFunction("GetTimerManager", GetTimerManager);
		L.RegFunction("GetObjPoolManager", GetObjPoolManager);
		L.RegFunction("GetChatManager", GetChatManager);
		L.RegFunction("GetGameManager", GetGameManager);
		L.RegFunction("GetQuickManager", GetQuickManager);
		L.RegFunction("GetHaiWaiManager", GetHaiWaiManager);
		L.RegFunction("GetShareManager", GetShareManager);
		L.RegFunction("GetIAPManager", GetIAPManager);
		L.RegFunction("GetStatisticalMgr", GetStatisticalMgr);
		L.RegFunction("GetIappPayManager", GetIappPayManager);
		L.RegFunction("GetBool", GetBool);
		L.RegFunction("SetBool", SetBool);
		L.RegFunction("GetFloat", GetFloat);
		L.RegFunction("SetFloat", SetFloat);
		L.RegFunction("SetString", SetString);
		L.RegFunction("GetString", GetString);
		L.RegFunction("OnCallLuaFunc", OnCallLuaFunc);
		L.RegFunction("OnJsonCallFunc", OnJsonCallFunc);
		L.EndStaticLibs();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetType(IntPtr L)
	{
		try
		{
			// The overload is chosen by exact arity and types. GetType("A") takes the first branch
			// and GetType("A", "B") the second. GetType("A", {}) or a three-argument call falls
			// through to the error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				// ToString needs no further checking because TypeChecker has already confirmed
				// that index 1 is a string.
				string arg0 = ToLua.ToString(L, 1);
				System.Type o = LuaHelper.GetType(arg0);
				ToLua.Push(L, o);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(string)))
			{
				string arg0 = ToLua.ToString(L, 1);
				string arg1 = ToLua.ToString(L, 2);
				System.Type o = LuaHelper.GetType(arg0, arg1);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaHelper.GetType");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetPanelManager(IntPtr L)
	{
		try
		{
			// No arguments are allowed. Calling with any value, nil included, raises an error
			// before the manager is fetched.
			ToLua.CheckArgsCount(L, 0);
			PanelMgr o = LuaHelper.GetPanelManager();
			// The returned object is pushed as a Lua reference to the C# object, so calls made
			// through it act on the instance that LuaHelper returned.
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetResManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ResourcesMgr o = LuaHelper.GetResManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTalkingDataMgr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			TalkingDataMgr o = LuaHelper.GetTalkingDataMgr();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetLuaManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			LuaMgr o = LuaHelper.GetLuaManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSoundManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			SoundMgr o = LuaHelper.GetSoundManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetSocketManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			SocketMgr o = LuaHelper.GetSocketManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTimerManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			TimerMgr o = LuaHelper.GetTimerManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetObjPoolManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ObjectPoolMgr o = LuaHelper.GetObjPoolManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChatManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ChatMgr o = LuaHelper.GetChatManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGameManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			GameMgr o = LuaHelper.GetGameManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetQuickManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			QuickMgr o = LuaHelper.GetQuickManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHaiWaiManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			SdkEngineScript o = LuaHelper.GetHaiWaiManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetShareManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			ShareMgr o = LuaHelper.GetShareManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIAPManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			IAPMgr o = LuaHelper.GetIAPManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetStatisticalMgr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			StatisticalMgr o = LuaHelper.GetStatisticalMgr();
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetIappPayManager(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			IappPayMgr o = LuaHelper.GetIappPayManager();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetBool(IntPtr L)
	{
		try
		{
			// GetBool("k") uses the one-parameter overload. GetBool("k", true) uses the
			// two-parameter one. Any other count or type mix raises an error.
			int count = LuaDLL.lua_gettop(L);

			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string arg0 = ToLua.ToString(L, 1);
				bool o = LuaHelper.GetBool(arg0);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(bool)))
			{
				string arg0 = ToLua.ToString(L, 1);
				// lua_toboolean is enough here because the type check has already confirmed a
				// boolean at index 2.
				bool arg1 = LuaDLL.lua_toboolean(L, 2);
				bool o = LuaHelper.GetBool(arg0, arg1);
				LuaDLL.lua_pushboolean(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaHelper.GetBool");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBool(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			// Unlike GetBool, this setter requires both arguments and a real boolean. SetBool("k",
			// nil) raises an error.
			bool arg1 = LuaDLL.luaL_checkboolean(L, 2);
			LuaHelper.SetBool(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetFloat(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			if (count == 1 && TypeChecker.CheckTypes(L, 1, typeof(string)))
			{
				string arg0 = ToLua.ToString(L, 1);
				float o = LuaHelper.GetFloat(arg0);
				LuaDLL.lua_pushnumber(L, o);
				return 1;
			}
			else if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(float)))
			{
				string arg0 = ToLua.ToString(L, 1);
				// The Lua double is narrowed to float, so a default such as 0.1 keeps only about
				// seven significant digits.
				float arg1 = (float)LuaDLL.lua_tonumber(L, 2);
				float o = LuaHelper.GetFloat(arg0, arg1);
				LuaDLL.lua_pushnumber(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaHelper.GetFloat");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetFloat(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			// The same double-to-float narrowing applies to the stored value, so reading it back
			// through GetFloat may not equal the number written.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			LuaHelper.SetFloat(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			LuaHelper.SetString(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			string o = LuaHelper.GetString(arg0);
			// One result is always reported, holding whatever string LuaHelper.GetString returns
			// for the key.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnCallLuaFunc(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The buffer must pass CheckObject as a LuaByteBuffer. The function at index 2 is
			// wrapped as a LuaFunction and passed on, and this wrapper keeps no reference to
			// either.
			LuaByteBuffer arg0 = (LuaByteBuffer)ToLua.CheckObject(L, 1, typeof(LuaByteBuffer));
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			LuaHelper.OnCallLuaFunc(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnJsonCallFunc(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// This has the same shape as OnCallLuaFunc, except the payload is a string checked by
			// CheckString instead of a byte buffer.
			string arg0 = ToLua.CheckString(L, 1);
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 2);
			LuaHelper.OnJsonCallFunc(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
