/*
 * Exposes TimerMgr's add and remove calls to Lua. Add has several C# overloads, so its callback
 * chooses one by stack size and argument types. The other callbacks check an exact count and
 * convert each argument. Argument errors and C# exceptions both surface as Lua errors.
 */
using System;
using LuaInterface;

public class TimerMgrWrap
{
	public static void Register(LuaState L)
	{
		// The Lua-side base is RMonoSingleton<TimerMgr>, so what is registered for that type is
		// reachable on TimerMgr objects.
		L.BeginClass(typeof(TimerMgr), typeof(RMonoSingleton<TimerMgr>));
		L.RegFunction("Add", Add);
		L.RegFunction("AddCountdown", AddCountdown);
		L.RegFunction("RemoveCountdown", RemoveCountdown);
		L.RegFunction("Remove", Remove);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Add(IntPtr L)
	{
		try
		{
			// The stack size includes the instance. Three values lead to Add(float, callback) and
			// four to Add(string, float, LuaFunction).
			int count = LuaDLL.lua_gettop(L);

			// The LuaFunction overload is tested first. A value that passes both this check and
			// the System.Action check below therefore goes to Add(float, LuaFunction).
			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(TimerMgr), typeof(float), typeof(LuaFunction)))
			{
				TimerMgr obj = (TimerMgr)ToLua.ToObject(L, 1);
				// Unchecked reads are used here because CheckTypes has already matched every
				// slot's type.
				float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
				LuaFunction arg1 = ToLua.ToLuaFunction(L, 3);
				obj.Add(arg0, arg1);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(TimerMgr), typeof(float), typeof(System.Action)))
			{
				TimerMgr obj = (TimerMgr)ToLua.ToObject(L, 1);
				float arg0 = (float)LuaDLL.lua_tonumber(L, 2);
				System.Action arg1 = LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TFUNCTION ? (System.Action)DelegateFactory.CreateDelegate(typeof(System.Action), ToLua.ToLuaFunction(L, 3)) : (System.Action)ToLua.CheckObject(L, 3, typeof(System.Action));
				obj.Add(arg0, arg1);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(TimerMgr), typeof(string), typeof(float), typeof(LuaFunction)))
			{
				TimerMgr obj = (TimerMgr)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				float arg1 = (float)LuaDLL.lua_tonumber(L, 3);
				LuaFunction arg2 = ToLua.ToLuaFunction(L, 4);
				obj.Add(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Any other shape raises this error, for example three values with a string in
				// slot 2, which fails both float checks and the four-value branch.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: TimerMgr.Add");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddCountdown(IntPtr L)
	{
		try
		{
			// AddCountdown has a single signature, so it checks for four values and raises on any
			// wrong type.
			ToLua.CheckArgsCount(L, 4);
			TimerMgr obj = (TimerMgr)ToLua.CheckObject(L, 1, typeof(TimerMgr));
			string arg0 = ToLua.CheckString(L, 2);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 3);
			LuaFunction arg2 = ToLua.CheckLuaFunction(L, 4);
			obj.AddCountdown(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int RemoveCountdown(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TimerMgr obj = (TimerMgr)ToLua.CheckObject(L, 1, typeof(TimerMgr));
			string arg0 = ToLua.CheckString(L, 2);
			obj.RemoveCountdown(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Remove(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TimerMgr obj = (TimerMgr)ToLua.CheckObject(L, 1, typeof(TimerMgr));
			string arg0 = ToLua.CheckString(L, 2);
			obj.Remove(arg0);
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
			// Unity's == applies, so a destroyed TimerMgr equals nil.
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
