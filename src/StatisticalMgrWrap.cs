/*
 * Exposes StatisticalMgr to Lua as a class whose functions and read-only properties forward to the
 * C# object. Register must run on a LuaState before Lua scripts can call New or
 * SendStatisticalData, or read DeviceUniqueId and AppId. Each callback reads its arguments from
 * the Lua stack, calls the C# member, pushes any result and returns how many values it pushed.
 * Each callback catches C# exceptions and hands them to toluaL_exception, which raises them in Lua
 * instead of letting them leave the callback.
 */
using System;
using LuaInterface;

public class StatisticalMgrWrap
{
	public static void Register(LuaState L)
	{
		// The class is registered with RSingleton<StatisticalMgr> as its base. Every function and
		// property below is added between BeginClass and EndClass.
		L.BeginClass(typeof(StatisticalMgr), typeof(RSingleton<StatisticalMgr>), null);
		L.RegFunction("SendStatisticalData", new LuaCSFunction(StatisticalMgrWrap.SendStatisticalData));
		L.RegFunction("New", new LuaCSFunction(StatisticalMgrWrap._CreateStatisticalMgr));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// The setter argument is null, so Lua is given only a getter for each of these properties.
		L.RegVar("DeviceUniqueId", new LuaCSFunction(StatisticalMgrWrap.get_DeviceUniqueId), null);
		L.RegVar("AppId", new LuaCSFunction(StatisticalMgrWrap.get_AppId), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateStatisticalMgr(IntPtr L)
	{
		int result;
		try
		{
			// New accepts only an empty argument list. Any argument goes to luaL_throw, and the
			// returned 1 tells Lua that one value, the new object, was pushed.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				StatisticalMgr obj = new StatisticalMgr();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: StatisticalMgr.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int SendStatisticalData(IntPtr L)
	{
		int result;
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The overload is chosen by argument count, with self in slot 1. Four slots carry
			// url, type and param; nine add the five user and player fields. Any other
			// count, or a type mismatch, raises a Lua error.
			if (num == 4 && TypeChecker.CheckTypes(L, 1, typeof(StatisticalMgr), typeof(string), typeof(DM_MainType), typeof(string)))
			{
				StatisticalMgr statisticalMgr = (StatisticalMgr)ToLua.ToObject(L, 1);
				string url = ToLua.ToString(L, 2);
				// The enum arrives boxed in slot 3 and is unboxed by the cast; CheckTypes above
				// has already confirmed the slot's type.
				DM_MainType type = (DM_MainType)ToLua.ToObject(L, 3);
				string param = ToLua.ToString(L, 4);
				statisticalMgr.SendStatisticalData(url, type, param);
				// Nothing is pushed back to Lua, so the callback reports zero results.
				result = 0;
			}
			else
			{
				if (num == 9 && TypeChecker.CheckTypes(L, 1, typeof(StatisticalMgr), typeof(string), typeof(DM_MainType), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string), typeof(string)))
				{
					StatisticalMgr statisticalMgr2 = (StatisticalMgr)ToLua.ToObject(L, 1);
					string url2 = ToLua.ToString(L, 2);
					DM_MainType type2 = (DM_MainType)ToLua.ToObject(L, 3);
					string param2 = ToLua.ToString(L, 4);
					string userId = ToLua.ToString(L, 5);
					string username = ToLua.ToString(L, 6);
					string playerId = ToLua.ToString(L, 7);
					string serverId = ToLua.ToString(L, 8);
					string playerName = ToLua.ToString(L, 9);
					statisticalMgr2.SendStatisticalData(url2, type2, param2, userId, username, playerId, serverId, playerName);
					result = 0;
				}
				else
				{
					result = LuaDLL.luaL_throw(L, "invalid arguments to method: StatisticalMgr.SendStatisticalData");
				}
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_DeviceUniqueId(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			// ToObject does not check the type, so a nil self reaches the cast as null and the
			// property access then throws. obj stays null in that case, and the catch reports
			// "attempt to index DeviceUniqueId on a nil value" instead of the exception's own
			// message. For example, calling the getter on nil produces that message.
			obj = ToLua.ToObject(L, 1);
			StatisticalMgr statisticalMgr = (StatisticalMgr)obj;
			string deviceUniqueId = statisticalMgr.DeviceUniqueId;
			LuaDLL.lua_pushstring(L, deviceUniqueId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index DeviceUniqueId on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_AppId(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			// The same nil handling applies as for DeviceUniqueId, with the AppId message.
			obj = ToLua.ToObject(L, 1);
			StatisticalMgr statisticalMgr = (StatisticalMgr)obj;
			string appId = statisticalMgr.AppId;
			LuaDLL.lua_pushstring(L, appId);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index AppId on a nil value" : e.Message);
		}
		return result;
	}
}
