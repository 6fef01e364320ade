/*
 * Binds the ShareMgr MonoBehaviour into Lua with three share methods, an OnShare callback property
 * and a read-only static Instance. Method callbacks verify the exact argument count, including the
 * instance in slot 1, then convert each argument and forward the call. The OnShare setter wraps a
 * Lua function so that C# can call it back with an int.
 */
using System;
using LuaInterface;

public class ShareMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ShareMgr), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Share", Share);
		L.RegFunction("ShareImage", ShareImage);
		L.RegFunction("ShareText", ShareText);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("OnShare", get_OnShare, set_OnShare);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Share(IntPtr L)
	{
		try
		{
			// Share needs four stack values: the instance, one number and two strings, as in
			// mgr:Share(1, a, b).
			ToLua.CheckArgsCount(L, 4);
			ShareMgr obj = (ShareMgr)ToLua.CheckObject(L, 1, typeof(ShareMgr));
			// The number is truncated to int, so 2.0 and 2.9 both pass 2.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			string arg2 = ToLua.CheckString(L, 4);
			obj.Share(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShareImage(IntPtr L)
	{
		try
		{
			// ShareImage and ShareText take one string fewer than Share, so they check for three
			// stack values.
			ToLua.CheckArgsCount(L, 3);
			ShareMgr obj = (ShareMgr)ToLua.CheckObject(L, 1, typeof(ShareMgr));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.ShareImage(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShareText(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ShareMgr obj = (ShareMgr)ToLua.CheckObject(L, 1, typeof(ShareMgr));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			obj.ShareText(arg0, arg1);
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
			// Unity's overloaded == applies, so a destroyed ShareMgr compares equal to nil.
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
	static int get_OnShare(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ShareMgr obj = (ShareMgr)o;
			System.Action<int> ret = obj.OnShare;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// A nil receiver makes the cast yield null and the read throw. The message is then
			// replaced with a Lua-style index error.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnShare on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnShare(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ShareMgr obj = (ShareMgr)o;
			// A Lua function becomes an Action<int> via DelegateFactory, so a C# call to OnShare
			// passes its int into that function. Otherwise the value must already be an
			// Action<int>.
			System.Action<int> arg0 = LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION ? (System.Action<int>)DelegateFactory.CreateDelegate(typeof(System.Action<int>), ToLua.ToLuaFunction(L, 2)) : (System.Action<int>)ToLua.CheckObject(L, 2, typeof(System.Action<int>));
			obj.OnShare = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnShare on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// This reads the static singleton; the stack is not inspected.
			ToLua.Push(L, ShareMgr.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
