/*
 * Binds NavAgent, a MonoBehaviour, to Lua: six methods, an __eq metamethod and a read-write
 * Radius. Instance methods expect the agent as the first stack value, the way Lua's colon call
 * places it, so each argument count includes that receiver. Search is overloaded and picks its C#
 * overload from the runtime types of its values. The other methods check a fixed count. Every
 * function reports C# exceptions back to Lua as errors.
 */
using System;
using LuaInterface;

public class NavAgentWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(NavAgent), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("SetAgent", SetAgent);
		L.RegFunction("Search", Search);
		L.RegFunction("SearchPos", SearchPos);
		L.RegFunction("StopSearch", StopSearch);
		L.RegFunction("AddEvent", AddEvent);
		L.RegFunction("Stop", Stop);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Radius", get_Radius, set_Radius);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAgent(IntPtr L)
	{
		try
		{
			// The four values are the agent plus three numbers. Each number is narrowed from
			// double to float before SetAgent receives it.
			ToLua.CheckArgsCount(L, 4);
			NavAgent obj = (NavAgent)ToLua.CheckObject(L, 1, typeof(NavAgent));
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			float arg2 = (float)LuaDLL.luaL_checknumber(L, 4);
			obj.SetAgent(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Search(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Both overloads take three values, so the type of the third value decides which one
			// runs. A boolean selects Search(Transform, bool), and a Transform selects
			// Search(Transform, Transform). Any other combination falls through to the Lua error.
			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(NavAgent), typeof(UnityEngine.Transform), typeof(bool)))
			{
				NavAgent obj = (NavAgent)ToLua.ToObject(L, 1);
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.ToObject(L, 2);
				bool arg1 = LuaDLL.lua_toboolean(L, 3);
				obj.Search(arg0, arg1);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(NavAgent), typeof(UnityEngine.Transform), typeof(UnityEngine.Transform)))
			{
				NavAgent obj = (NavAgent)ToLua.ToObject(L, 1);
				UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.ToObject(L, 2);
				UnityEngine.Transform arg1 = (UnityEngine.Transform)ToLua.ToObject(L, 3);
				obj.Search(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: NavAgent.Search");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SearchPos(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			NavAgent obj = (NavAgent)ToLua.CheckObject(L, 1, typeof(NavAgent));
			// The second value must convert to a Vector3; otherwise the check raises an error and
			// SearchPos is not called.
			UnityEngine.Vector3 arg0 = ToLua.CheckVector3(L, 2);
			obj.SearchPos(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int StopSearch(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NavAgent obj = (NavAgent)ToLua.CheckObject(L, 1, typeof(NavAgent));
			obj.StopSearch();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddEvent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 4);
			NavAgent obj = (NavAgent)ToLua.CheckObject(L, 1, typeof(NavAgent));
			// Each of the three callbacks may be a Lua function or an existing System.Action. A
			// Lua function is wrapped into an Action through DelegateFactory. Any other value
			// fails CheckObject and raises an error.
			System.Action arg0 = LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION ? (System.Action)DelegateFactory.CreateDelegate(typeof(System.Action), ToLua.ToLuaFunction(L, 2)) : (System.Action)ToLua.CheckObject(L, 2, typeof(System.Action));
			System.Action arg1 = LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TFUNCTION ? (System.Action)DelegateFactory.CreateDelegate(typeof(System.Action), ToLua.ToLuaFunction(L, 3)) : (System.Action)ToLua.CheckObject(L, 3, typeof(System.Action));
			System.Action arg2 = LuaDLL.lua_type(L, 4) == LuaTypes.LUA_TFUNCTION ? (System.Action)DelegateFactory.CreateDelegate(typeof(System.Action), ToLua.ToLuaFunction(L, 4)) : (System.Action)ToLua.CheckObject(L, 4, typeof(System.Action));
			obj.AddEvent(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Stop(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			NavAgent obj = (NavAgent)ToLua.CheckObject(L, 1, typeof(NavAgent));
			obj.Stop();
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
			// The comparison uses UnityEngine.Object's overloaded ==, under which a destroyed
			// object compares equal to null.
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
	static int get_Radius(IntPtr L)
	{
		// o stays null until the receiver is read. When the receiver is nil, the cast gives null
		// and reading Radius throws; the catch then reports "attempt to index Radius on a nil
		// value" instead of the raw exception text.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			NavAgent obj = (NavAgent)o;
			float ret = obj.Radius;
			LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Radius on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Radius(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			NavAgent obj = (NavAgent)o;
			// The new value is narrowed from double to float before it is assigned.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 2);
			obj.Radius = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Radius on a nil value" : e.Message);
		}
	}
}
