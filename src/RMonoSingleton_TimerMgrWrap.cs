/*
 * Exposes RMonoSingleton<TimerMgr> to Lua under the plain name RMonoSingleton_TimerMgr, below
 * MonoBehaviour, with equality, a string form and the Instance property.
 */
using System;
using LuaInterface;

public class RMonoSingleton_TimerMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(RMonoSingleton<TimerMgr>), typeof(UnityEngine.MonoBehaviour), "RMonoSingleton_TimerMgr");
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed object compares equal to nil.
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
			// The first read adds a TimerMgr component to the kept GameObject, and later reads
			// return that same component.
			ToLua.Push(L, RMonoSingleton<TimerMgr>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
