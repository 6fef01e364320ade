/*
 * Binds IAPMgr to Lua with MonoBehaviour as its base. Init and Pay are colon-called methods, OnQay
 * is a readable and writable field holding an Action<int>, and Instance is a read-only static.
 * Each entry returns the number of values it left on the Lua stack.
 */
using System;
using LuaInterface;

public class IAPMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(IAPMgr), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Init", Init);
		L.RegFunction("Pay", Pay);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("OnQay", get_OnQay, set_OnQay);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Init(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			IAPMgr obj = (IAPMgr)ToLua.CheckObject(L, 1, typeof(IAPMgr));
			obj.Init();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Pay(IntPtr L)
	{
		try
		{
			// Two values are expected: the IAPMgr in slot 1 and the string argument in slot 2.
			ToLua.CheckArgsCount(L, 2);
			IAPMgr obj = (IAPMgr)ToLua.CheckObject(L, 1, typeof(IAPMgr));
			string arg0 = ToLua.CheckString(L, 2);
			obj.Pay(arg0);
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
			// This uses UnityEngine.Object equality, so a destroyed object compares equal to null
			// or to another destroyed object, not by reference alone.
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
	static int get_OnQay(IntPtr L)
	{
		object o = null;

		try
		{
			// The receiver is read without a type check. A nil receiver makes the field read
			// throw, and the catch reports that case with a fixed nil-index message instead of the
			// exception text.
			o = ToLua.ToObject(L, 1);
			IAPMgr obj = (IAPMgr)o;
			System.Action<int> ret = obj.OnQay;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnQay on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnQay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			IAPMgr obj = (IAPMgr)o;
			// A Lua function is wrapped in a new Action<int> by DelegateFactory. Any other value
			// must already be an Action<int> object, or CheckObject raises an error. Assigning
			// replaces any earlier handler.
			System.Action<int> arg0 = LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION ? (System.Action<int>)DelegateFactory.CreateDelegate(typeof(System.Action<int>), ToLua.ToLuaFunction(L, 2)) : (System.Action<int>)ToLua.CheckObject(L, 2, typeof(System.Action<int>));
			obj.OnQay = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnQay on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			ToLua.Push(L, IAPMgr.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
