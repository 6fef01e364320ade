/*
 * Exposes RSingleton<StatisticalMgr> to Lua as RSingleton_StatisticalMgr, with a constructor, a
 * string form and the shared StatisticalMgr through Instance.
 */
using System;
using LuaInterface;

public class RSingleton_StatisticalMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(RSingleton<StatisticalMgr>), typeof(object), "RSingleton_StatisticalMgr");
		L.RegFunction("New", _CreateRSingleton_StatisticalMgr);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateRSingleton_StatisticalMgr(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// New takes no arguments, and passing any makes luaL_throw raise a Lua error.
			if (count == 0)
			{
				// This builds the RSingleton object itself, not a StatisticalMgr; the shared
				// manager comes only from Instance.
				RSingleton<StatisticalMgr> obj = new RSingleton<StatisticalMgr>();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: RSingleton<StatisticalMgr>.New");
			}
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
			// The first read constructs the StatisticalMgr with its parameterless constructor, and
			// every later read returns that object.
			ToLua.PushObject(L, RSingleton<StatisticalMgr>.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
