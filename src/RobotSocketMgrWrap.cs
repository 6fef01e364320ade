/*
 * Exposes the RobotSocketMgr MonoBehaviour to Lua through tolua. Register builds a Lua class whose
 * names map to the static callbacks below. For methods and properties, stack slot 1 holds the
 * RobotSocketMgr instance. Each callback reads its arguments from the Lua stack, calls or reads
 * the C# member, and returns the number of values it pushed. Any C# exception is caught and raised
 * again as a Lua error.
 */
using System;
using LuaInterface;

public class RobotSocketMgrWrap
{
	public static void Register(LuaState L)
	{
		// The second type becomes the Lua-side base, so RobotSocketMgr objects also reach what is
		// registered for MonoBehaviour.
		L.BeginClass(typeof(RobotSocketMgr), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Connect", Connect);
		L.RegFunction("Send", Send);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("OnConnect", get_OnConnect, set_OnConnect);
		L.RegVar("_robotSocketDict", get__robotSocketDict, set__robotSocketDict);
		// A null setter makes Instance read-only from Lua.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Connect(IntPtr L)
	{
		try
		{
			// Exactly four stack values are required: the instance plus three arguments, as in
			// mgr:Connect(s, a, b).
			ToLua.CheckArgsCount(L, 4);
			RobotSocketMgr obj = (RobotSocketMgr)ToLua.CheckObject(L, 1, typeof(RobotSocketMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// Lua numbers arrive as doubles and the cast drops the fraction, so 8080.9 becomes
			// 8080.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			obj.Connect(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Send(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			RobotSocketMgr obj = (RobotSocketMgr)ToLua.CheckObject(L, 1, typeof(RobotSocketMgr));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			// The second argument is narrowed to short, so a value such as 3.7 becomes 3.
			short arg1 = (short)LuaDLL.luaL_checknumber(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			obj.Send(arg0, arg1, arg2);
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
			// This uses UnityEngine.Object's == operator, so a destroyed object compares equal to
			// nil.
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
	static int get_OnConnect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RobotSocketMgr obj = (RobotSocketMgr)o;
			System.Action ret = obj.OnConnect;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// If slot 1 held nil, the cast yields null and the read throws. This branch then
			// reports a Lua-style index error instead of the raw exception text.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnConnect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnConnect(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RobotSocketMgr obj = (RobotSocketMgr)o;
			// A raw Lua function is wrapped into a System.Action through DelegateFactory. Any
			// other value must already be an Action object, or CheckObject raises.
			System.Action arg0 = LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION ? (System.Action)DelegateFactory.CreateDelegate(typeof(System.Action), ToLua.ToLuaFunction(L, 2)) : (System.Action)ToLua.CheckObject(L, 2, typeof(System.Action));
			obj.OnConnect = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnConnect on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get__robotSocketDict(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RobotSocketMgr obj = (RobotSocketMgr)o;
			System.Collections.Generic.Dictionary<int, RobotSocket> ret = obj._robotSocketDict;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _robotSocketDict on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set__robotSocketDict(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			RobotSocketMgr obj = (RobotSocketMgr)o;
			// The whole dictionary is replaced. The value must be a Dictionary<int, RobotSocket>
			// object.
			System.Collections.Generic.Dictionary<int, RobotSocket> arg0 = (System.Collections.Generic.Dictionary<int, RobotSocket>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.Dictionary<int, RobotSocket>));
			obj._robotSocketDict = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _robotSocketDict on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// This is a static member, so no instance is read from the stack.
			ToLua.Push(L, RobotSocketMgr.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
