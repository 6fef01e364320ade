/*
 * Exposes TalkingDataMgr, a MonoBehaviour, to Lua. The registered functions forward account
 * creation, charge, item, battle, purchase, use and event calls to the C# object, and the class
 * also gets equality, tostring and a static Instance getter. Lua code can get the object from
 * Instance and pass it as self in slot 1 to the methods. Each method checks an exact argument
 * count and converts slots 2 onward with CheckString, luaL_checknumber or luaL_checkboolean. It
 * then calls the C# method and returns how many values it pushed, and exceptions become Lua
 * errors.
 */
using System;
using LuaInterface;
using UnityEngine;

public class TalkingDataMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(TalkingDataMgr), typeof(MonoBehaviour), null);
		L.RegFunction("CreateAccount", new LuaCSFunction(TalkingDataMgrWrap.CreateAccount));
		L.RegFunction("OnChargeRequest", new LuaCSFunction(TalkingDataMgrWrap.OnChargeRequest));
		L.RegFunction("OnChargeSuccess", new LuaCSFunction(TalkingDataMgrWrap.OnChargeSuccess));
		L.RegFunction("OnRecieveItem", new LuaCSFunction(TalkingDataMgrWrap.OnRecieveItem));
		L.RegFunction("OnBeginBattle", new LuaCSFunction(TalkingDataMgrWrap.OnBeginBattle));
		L.RegFunction("OnEndBattle", new LuaCSFunction(TalkingDataMgrWrap.OnEndBattle));
		L.RegFunction("OnPurchase", new LuaCSFunction(TalkingDataMgrWrap.OnPurchase));
		L.RegFunction("OnUse", new LuaCSFunction(TalkingDataMgrWrap.OnUse));
		L.RegFunction("OnEvent", new LuaCSFunction(TalkingDataMgrWrap.OnEvent));
		// Registering __eq makes Lua's == on two wrapped managers use UnityEngine.Object's ==
		// operator, which also treats a destroyed object as equal to null.
		L.RegFunction("__eq", new LuaCSFunction(TalkingDataMgrWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Instance", new LuaCSFunction(TalkingDataMgrWrap.get_Instance), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CreateAccount(IntPtr L)
	{
		int result;
		try
		{
			// Two slots are required: self and uid.
			ToLua.CheckArgsCount(L, 2);
			TalkingDataMgr talkingDataMgr = (TalkingDataMgr)ToLua.CheckObject(L, 1, typeof(TalkingDataMgr));
			string uid = ToLua.CheckString(L, 2);
			// The TDGAAccount returned by the manager is pushed back to Lua as a wrapped object,
			// so the callback returns one result.
			TDGAAccount o = talkingDataMgr.CreateAccount(uid);
			ToLua.PushObject(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnChargeRequest(IntPtr L)
	{
		int result;
		try
		{
			// Seven slots are required: self plus the six charge parameters, in the order listed
			// below.
			ToLua.CheckArgsCount(L, 7);
			TalkingDataMgr talkingDataMgr = (TalkingDataMgr)ToLua.CheckObject(L, 1, typeof(TalkingDataMgr));
			string orderId = ToLua.CheckString(L, 2);
			string iapId = ToLua.CheckString(L, 3);
			// currencyAmount and virtualCoin stay doubles, so fractional amounts pass through
			// without the truncation that the int arguments elsewhere get.
			double currencyAmount = LuaDLL.luaL_checknumber(L, 4);
			string currencyType = ToLua.CheckString(L, 5);
			double virtualCoin = LuaDLL.luaL_checknumber(L, 6);
			string paymentType = ToLua.CheckString(L, 7);
			talkingDataMgr.OnChargeRequest(orderId, iapId, currencyAmount, currencyType, virtualCoin, paymentType);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnChargeSuccess(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TalkingDataMgr talkingDataMgr = (TalkingDataMgr)ToLua.CheckObject(L, 1, typeof(TalkingDataMgr));
			string orderId = ToLua.CheckString(L, 2);
			talkingDataMgr.OnChargeSuccess(orderId);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnRecieveItem(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			TalkingDataMgr talkingDataMgr = (TalkingDataMgr)ToLua.CheckObject(L, 1, typeof(TalkingDataMgr));
			// The Lua numbers are cast to int, which truncates toward zero, so an itemId of 12.9
			// arrives as 12.
			int itemId = (int)LuaDLL.luaL_checknumber(L, 2);
			int channel = (int)LuaDLL.luaL_checknumber(L, 3);
			talkingDataMgr.OnRecieveItem(itemId, channel);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnBeginBattle(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			TalkingDataMgr talkingDataMgr = (TalkingDataMgr)ToLua.CheckObject(L, 1, typeof(TalkingDataMgr));
			// dungeonId and battleType are truncated to int in the same way as the item arguments.
			int dungeonId = (int)LuaDLL.luaL_checknumber(L, 2);
			int battleType = (int)LuaDLL.luaL_checknumber(L, 3);
			talkingDataMgr.OnBeginBattle(dungeonId, battleType);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnEndBattle(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			TalkingDataMgr talkingDataMgr = (TalkingDataMgr)ToLua.CheckObject(L, 1, typeof(TalkingDataMgr));
			int dungeonId = (int)LuaDLL.luaL_checknumber(L, 2);
			int battleType = (int)LuaDLL.luaL_checknumber(L, 3);
			// The success flag comes from slot 4 through luaL_checkboolean, after the two ids are
			// truncated to int.
			bool success = LuaDLL.luaL_checkboolean(L, 4);
			talkingDataMgr.OnEndBattle(dungeonId, battleType, success);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnPurchase(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 4);
			TalkingDataMgr talkingDataMgr = (TalkingDataMgr)ToLua.CheckObject(L, 1, typeof(TalkingDataMgr));
			string item = ToLua.CheckString(L, 2);
			int costType = (int)LuaDLL.luaL_checknumber(L, 3);
			// costType and cost are truncated to int, so a fractional cost such as 9.5 is sent as
			// 9.
			int cost = (int)LuaDLL.luaL_checknumber(L, 4);
			talkingDataMgr.OnPurchase(item, costType, cost);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnUse(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			TalkingDataMgr talkingDataMgr = (TalkingDataMgr)ToLua.CheckObject(L, 1, typeof(TalkingDataMgr));
			string item = ToLua.CheckString(L, 2);
			// count is truncated to int before the call.
			int count = (int)LuaDLL.luaL_checknumber(L, 3);
			talkingDataMgr.OnUse(item, count);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int OnEvent(IntPtr L)
	{
		int result;
		try
		{
			// Four slots are required: self and three strings for the action id, event name and
			// event detail.
			ToLua.CheckArgsCount(L, 4);
			TalkingDataMgr talkingDataMgr = (TalkingDataMgr)ToLua.CheckObject(L, 1, typeof(TalkingDataMgr));
			string actionId = ToLua.CheckString(L, 2);
			string eventName = ToLua.CheckString(L, 3);
			string eventDetail = ToLua.CheckString(L, 4);
			talkingDataMgr.OnEvent(actionId, eventName, eventDetail);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both operands are read with ToObject and cast to UnityEngine.Object. A non-Object
			// operand makes the cast throw InvalidCastException, which is reported as a Lua error
			// instead of returning false.
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool flag = x == y;
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Instance(IntPtr L)
	{
		int result;
		try
		{
			// The getter reads no stack slots. It pushes the static TalkingDataMgr.Instance
			// whatever is passed, so it works with or without a self argument.
			ToLua.Push(L, TalkingDataMgr.Instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
