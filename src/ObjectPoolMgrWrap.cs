/*
 * Exposes ObjectPoolMgr to Lua: the Get and Remove instance methods, __eq and a static Instance.
 * The pool object is the first stack value, so Get checks for two values and Remove for three.
 * Exceptions are reported back to Lua as errors.
 */
using System;
using LuaInterface;

public class ObjectPoolMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ObjectPoolMgr), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Get", Get);
		L.RegFunction("Remove", Remove);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// The setter is null, so Lua can read Instance but cannot replace it.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ObjectPoolMgr obj = (ObjectPoolMgr)ToLua.CheckObject(L, 1, typeof(ObjectPoolMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// The GameObject is pushed the same way whether it came from the pool or was freshly
			// instantiated.
			UnityEngine.GameObject o = obj.Get(arg0);
			ToLua.Push(L, o);
			return 1;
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
			ToLua.CheckArgsCount(L, 3);
			ObjectPoolMgr obj = (ObjectPoolMgr)ToLua.CheckObject(L, 1, typeof(ObjectPoolMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// The third value must be a GameObject. The C# Remove returns without pooling when it
			// receives null.
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.GameObject));
			obj.Remove(arg0, arg1);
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
			// This compares with Unity's overloaded ==, so a destroyed object equals null.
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
			ToLua.Push(L, ObjectPoolMgr.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
