/*
 * Exposes NativeApi's three static methods and a constructor to Lua. Each C function checks the
 * values on the Lua stack, calls the C# method and returns how many results it pushed. Any C#
 * exception is turned into a Lua error by toluaL_exception.
 */
using System;
using LuaInterface;

public class NativeApiWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(NativeApi), typeof(object));
		L.RegFunction("OpenBaiduMap", OpenBaiduMap);
		L.RegFunction("CloseBaiduMap", CloseBaiduMap);
		L.RegFunction("AddMapAnnotation", AddMapAnnotation);
		L.RegFunction("New", _CreateNativeApi);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OpenBaiduMap(IntPtr L)
	{
		try
		{
			// This is a static call, so there is no receiver on the stack and the count is exactly
			// the one string.
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			NativeApi.OpenBaiduMap(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CloseBaiduMap(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			NativeApi.CloseBaiduMap();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddMapAnnotation(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 6);
			// Lua numbers arrive as doubles. The first two are narrowed to float, and the last two
			// are truncated to int, so 2.9 becomes 2.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			string arg2 = ToLua.CheckString(L, 3);
			string arg3 = ToLua.CheckString(L, 4);
			int arg4 = (int)LuaDLL.luaL_checknumber(L, 5);
			int arg5 = (int)LuaDLL.luaL_checknumber(L, 6);
			NativeApi.AddMapAnnotation(arg0, arg1, arg2, arg3, arg4, arg5);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateNativeApi(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments. Passing any value raises the Lua error below instead of
			// building an object.
			if (count == 0)
			{
				NativeApi obj = new NativeApi();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: NativeApi.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
