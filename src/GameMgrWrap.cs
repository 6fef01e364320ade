/*
 * Exposes GameMgr to Lua with MonoBehaviour as its base class, so members not listed here resolve
 * to the inherited ones. Every entry point checks its arguments, calls the matching GameMgr member
 * and returns how many values it pushed. Any C# exception becomes a Lua error through
 * toluaL_exception. The instance methods expect the GameMgr in slot 1, so Lua calls them with a
 * colon and the counts include it.
 */
using System;
using LuaInterface;

public class GameMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(GameMgr), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("IsHighVersion", IsHighVersion);
		L.RegFunction("IsForceUpdate", IsForceUpdate);
		L.RegFunction("UpdateAssetsFinish", UpdateAssetsFinish);
		L.RegFunction("NeedRestartGame", NeedRestartGame);
		L.RegFunction("RestartGame", RestartGame);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Instance gets a getter and no setter, so Lua can read it but has no way to assign it.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsHighVersion(IntPtr L)
	{
		try
		{
			// Slot 1 is the GameMgr itself. IsHighVersion compares three version parts
			// numerically, so web 1.2.10 against local 1.2.9 gives true.
			ToLua.CheckArgsCount(L, 1);
			GameMgr obj = (GameMgr)ToLua.CheckObject(L, 1, typeof(GameMgr));
			bool o = obj.IsHighVersion();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsForceUpdate(IntPtr L)
	{
		try
		{
			// IsForceUpdate compares only the first two parts: 1.3.0 against 1.2.9 gives true, but
			// 1.2.10 against 1.2.9 gives false.
			ToLua.CheckArgsCount(L, 1);
			GameMgr obj = (GameMgr)ToLua.CheckObject(L, 1, typeof(GameMgr));
			bool o = obj.IsForceUpdate();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateAssetsFinish(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameMgr obj = (GameMgr)ToLua.CheckObject(L, 1, typeof(GameMgr));
			// Lua is started from the LoadManifest callback rather than directly by this call.
			obj.UpdateAssetsFinish();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int NeedRestartGame(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameMgr obj = (GameMgr)ToLua.CheckObject(L, 1, typeof(GameMgr));
			obj.NeedRestartGame();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RestartGame(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			GameMgr obj = (GameMgr)ToLua.CheckObject(L, 1, typeof(GameMgr));
			obj.RestartGame();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// GameMgr.Instance is assigned in Awake, so it is unset before that runs, and a later
			// GameMgr replaces an earlier one.
			ToLua.Push(L, GameMgr.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
