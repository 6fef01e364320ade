/*
 * Exposes the Unity component SdkEngineScript to Lua scripts through the ToLua binding layer.
 * Register builds the Lua class table and maps each Lua name to one static callback here. Each
 * callback reads its arguments from the Lua stack of the state it is given, forwards them to the
 * C# object, pushes any result and returns how many values it pushed. Instance methods expect the
 * object in stack slot 1, so Lua must call them with a colon. Static string fields, two delegate
 * fields, six C# events and six delegate constructors are exposed as well, and exceptions become
 * Lua errors rather than escaping the callback.
 */
using System;
using System.Collections;
using LuaInterface;

/// <summary>
/// Holds only static Lua callbacks and keeps no data between calls; all state read or written here
/// lives on SdkEngineScript and its static fields.
/// </summary>
public class SdkEngineScriptWrap
{
	/// <summary>
	/// Must run for a Lua state before any Lua code uses SdkEngineScript. MonoBehaviour is given as
	/// the base, so a name not registered here is looked up on the parent class's table.
	/// </summary>
	public static void Register(LuaState L)
	{
		// BeginClass opens the table that every RegFunction and RegVar below writes into, and
		// EndClass closes it, so any new entry must stay between the two calls.
		L.BeginClass(typeof(SdkEngineScript), typeof(UnityEngine.MonoBehaviour));
		// Each string is the name Lua code calls, and it can differ from the C# member, as with
		// __eq and the Handler constructors. Renaming one side without the other breaks Lua
		// callers.
		L.RegFunction("sdkGetChannel", new LuaCSFunction(SdkEngineScriptWrap.sdkGetChannel));
		L.RegFunction("sdkLogin", new LuaCSFunction(SdkEngineScriptWrap.sdkLogin));
		L.RegFunction("sdkLogout", new LuaCSFunction(SdkEngineScriptWrap.sdkLogout));
		L.RegFunction("SetPayInfo", new LuaCSFunction(SdkEngineScriptWrap.SetPayInfo));
		L.RegFunction("sdkPay", new LuaCSFunction(SdkEngineScriptWrap.sdkPay));
		L.RegFunction("sdkNewUserEvent", new LuaCSFunction(SdkEngineScriptWrap.sdkNewUserEvent));
		L.RegFunction("sdkLogEventsWithEventName", new LuaCSFunction(SdkEngineScriptWrap.sdkLogEventsWithEventName));
		L.RegFunction("sdkUpdateUserInfo", new LuaCSFunction(SdkEngineScriptWrap.sdkUpdateUserInfo));
		L.RegFunction("onInitSuccess", new LuaCSFunction(SdkEngineScriptWrap.onInitSuccess));
		L.RegFunction("onLoginSuccess", new LuaCSFunction(SdkEngineScriptWrap.onLoginSuccess));
		L.RegFunction("onLogoutSuccess", new LuaCSFunction(SdkEngineScriptWrap.onLogoutSuccess));
		L.RegFunction("onPaySuccess", new LuaCSFunction(SdkEngineScriptWrap.onPaySuccess));
		L.RegFunction("onPayComplete", new LuaCSFunction(SdkEngineScriptWrap.onPayComplete));
		L.RegFunction("onPayFail", new LuaCSFunction(SdkEngineScriptWrap.onPayFail));
		L.RegFunction("onPayCancel", new LuaCSFunction(SdkEngineScriptWrap.onPayCancel));
		L.RegFunction("onExit", new LuaCSFunction(SdkEngineScriptWrap.onExit));
		L.RegFunction("onLogout", new LuaCSFunction(SdkEngineScriptWrap.onLogout));
		L.RegFunction("GetHashValue", new LuaCSFunction(SdkEngineScriptWrap.GetHashValue));
		// __eq and __tostring are Lua metamethods, so == between two wrapped objects and
		// tostring() on one run these instead of being looked up as ordinary members.
		L.RegFunction("__eq", new LuaCSFunction(SdkEngineScriptWrap.op_Equality));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		// RegVar pairs a getter with a setter: reading the field in Lua runs the first and
		// assigning runs the second. The twelve Event string fields are static, so a write from
		// any Lua code is seen by every later reader.
		L.RegVar("EventRegister", new LuaCSFunction(SdkEngineScriptWrap.get_EventRegister), new LuaCSFunction(SdkEngineScriptWrap.set_EventRegister));
		L.RegVar("EventLevel10", new LuaCSFunction(SdkEngineScriptWrap.get_EventLevel10), new LuaCSFunction(SdkEngineScriptWrap.set_EventLevel10));
		L.RegVar("EventStage23", new LuaCSFunction(SdkEngineScriptWrap.get_EventStage23), new LuaCSFunction(SdkEngineScriptWrap.set_EventStage23));
		L.RegVar("EventStage60", new LuaCSFunction(SdkEngineScriptWrap.get_EventStage60), new LuaCSFunction(SdkEngineScriptWrap.set_EventStage60));
		L.RegVar("EventLevel40", new LuaCSFunction(SdkEngineScriptWrap.get_EventLevel40), new LuaCSFunction(SdkEngineScriptWrap.set_EventLevel40));
		L.RegVar("EventLevel50", new LuaCSFunction(SdkEngineScriptWrap.get_EventLevel50), new LuaCSFunction(SdkEngineScriptWrap.set_EventLevel50));
		L.RegVar("EventLevel100", new LuaCSFunction(SdkEngineScriptWrap.get_EventLevel100), new LuaCSFunction(SdkEngineScriptWrap.set_EventLevel100));
		L.RegVar("EventLevel150", new LuaCSFunction(SdkEngineScriptWrap.get_EventLevel150), new LuaCSFunction(SdkEngineScriptWrap.set_EventLevel150));
		L.RegVar("EventVip1", new LuaCSFunction(SdkEngineScriptWrap.get_EventVip1), new LuaCSFunction(SdkEngineScriptWrap.set_EventVip1));
		L.RegVar("EventVip5", new LuaCSFunction(SdkEngineScriptWrap.get_EventVip5), new LuaCSFunction(SdkEngineScriptWrap.set_EventVip5));
		L.RegVar("EventVip7", new LuaCSFunction(SdkEngineScriptWrap.get_EventVip7), new LuaCSFunction(SdkEngineScriptWrap.set_EventVip7));
		L.RegVar("EventVip10", new LuaCSFunction(SdkEngineScriptWrap.get_EventVip10), new LuaCSFunction(SdkEngineScriptWrap.set_EventVip10));
		// instance is also static and holds one shared SdkEngineScript that Lua can both read and
		// replace.
		L.RegVar("instance", new LuaCSFunction(SdkEngineScriptWrap.get_instance), new LuaCSFunction(SdkEngineScriptWrap.set_instance));
		// OnLogin and OnQay belong to each object; assigning one replaces the stored delegate
		// instead of adding to it.
		L.RegVar("OnLogin", new LuaCSFunction(SdkEngineScriptWrap.get_OnLogin), new LuaCSFunction(SdkEngineScriptWrap.set_OnLogin));
		L.RegVar("OnQay", new LuaCSFunction(SdkEngineScriptWrap.get_OnQay), new LuaCSFunction(SdkEngineScriptWrap.set_OnQay));
		// For the six events, the getter returns a marker object and the setter reads the
		// operation recorded on it to decide between adding and removing a handler.
		L.RegVar("loginSuccessEvent", new LuaCSFunction(SdkEngineScriptWrap.get_loginSuccessEvent), new LuaCSFunction(SdkEngineScriptWrap.set_loginSuccessEvent));
		L.RegVar("logoutSuccessEvent", new LuaCSFunction(SdkEngineScriptWrap.get_logoutSuccessEvent), new LuaCSFunction(SdkEngineScriptWrap.set_logoutSuccessEvent));
		L.RegVar("paySuccessEvent", new LuaCSFunction(SdkEngineScriptWrap.get_paySuccessEvent), new LuaCSFunction(SdkEngineScriptWrap.set_paySuccessEvent));
		L.RegVar("payCompleteEvent", new LuaCSFunction(SdkEngineScriptWrap.get_payCompleteEvent), new LuaCSFunction(SdkEngineScriptWrap.set_payCompleteEvent));
		L.RegVar("payFailEvent", new LuaCSFunction(SdkEngineScriptWrap.get_payFailEvent), new LuaCSFunction(SdkEngineScriptWrap.set_payFailEvent));
		L.RegVar("payCancelEvent", new LuaCSFunction(SdkEngineScriptWrap.get_payCancelEvent), new LuaCSFunction(SdkEngineScriptWrap.set_payCancelEvent));
		// These names make each event's handler type callable from Lua as a constructor that wraps
		// a Lua function in a delegate of that type.
		L.RegFunction("PayCancelHandler", new LuaCSFunction(SdkEngineScriptWrap.SdkEngineScript_PayCancelHandler));
		L.RegFunction("PayFailHandler", new LuaCSFunction(SdkEngineScriptWrap.SdkEngineScript_PayFailHandler));
		L.RegFunction("PayCompleteHandler", new LuaCSFunction(SdkEngineScriptWrap.SdkEngineScript_PayCompleteHandler));
		L.RegFunction("PaySuccessHandler", new LuaCSFunction(SdkEngineScriptWrap.SdkEngineScript_PaySuccessHandler));
		L.RegFunction("LogoutSuccessHandler", new LuaCSFunction(SdkEngineScriptWrap.SdkEngineScript_LogoutSuccessHandler));
		L.RegFunction("LoginSuccessHandler", new LuaCSFunction(SdkEngineScriptWrap.SdkEngineScript_LoginSuccessHandler));
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sdkGetChannel(IntPtr L)
	{
		// Lua calls this as instance:sdkGetChannel(), and the channel string becomes its single
		// Lua result.
		int result;
		try
		{
			// The count includes the instance, so exactly one stack value is accepted. A missing
			// or extra argument throws before the object is touched.
			ToLua.CheckArgsCount(L, 1);
			// CheckObject rejects a slot-1 value that is not a SdkEngineScript, so a call made
			// with a dot instead of a colon fails here.
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			string s = sdkEngineScript.sdkGetChannel();
			// One value is pushed, which is why 1 is returned to Lua.
			LuaDLL.lua_pushstring(L, s);
			result = 1;
		}
		catch (Exception e)
		{
			// toluaL_exception turns the caught exception into a Lua error, and its return value
			// is passed back as this function's result.
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sdkLogin(IntPtr L)
	{
		int result;
		try
		{
			// Only the instance is taken. The login work happens inside SdkEngineScript, and the 0
			// returned tells Lua that nothing was pushed.
			ToLua.CheckArgsCount(L, 1);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			sdkEngineScript.sdkLogin();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sdkLogout(IntPtr L)
	{
		int result;
		try
		{
			// Same shape as sdkLogin: one stack value, no result.
			ToLua.CheckArgsCount(L, 1);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			sdkEngineScript.sdkLogout();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SetPayInfo(IntPtr L)
	{
		int result;
		try
		{
			// Slot 2 is read with ToVarObject instead of a Check call, so its Lua type is not
			// validated here. Whatever C# value it maps to is passed on as a plain object.
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			object obj = ToLua.ToVarObject(L, 2);
			sdkEngineScript.SetPayInfo(obj);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sdkPay(IntPtr L)
	{
		int result;
		try
		{
			// Seven slots in this order: the instance, productId, productName, productCount,
			// productPrice, userLevel, extraInfo. Every one is checked, so none may be left out.
			ToLua.CheckArgsCount(L, 7);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			string productId = ToLua.CheckString(L, 2);
			string productName = ToLua.CheckString(L, 3);
			string productCount = ToLua.CheckString(L, 4);
			string productPrice = ToLua.CheckString(L, 5);
			// userLevel arrives as a Lua number and is cast to int, which truncates toward zero: 9.99
			// becomes 9 and -0.5 becomes 0.
			int userLevel = (int)LuaDLL.luaL_checknumber(L, 6);
			// The last argument must already be a wrapped ExtraInfo object. A plain Lua table is
			// not one, so it fails this check.
			ExtraInfo extraInfo = (ExtraInfo)ToLua.CheckObject(L, 7, typeof(ExtraInfo));
			// All six values are read and checked before this call, so a bad argument in any slot
			// aborts before sdkPay runs.
			sdkEngineScript.sdkPay(productId, productName, productCount, productPrice, userLevel, extraInfo);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sdkNewUserEvent(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			// Takes no data besides the instance and pushes nothing back.
			sdkEngineScript.sdkNewUserEvent();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sdkLogEventsWithEventName(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			// The event name is forwarded exactly as given. Nothing here ties it to the static
			// Event fields registered above, although those are a ready source of names.
			string eventStr = ToLua.CheckString(L, 2);
			sdkEngineScript.sdkLogEventsWithEventName(eventStr);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int sdkUpdateUserInfo(IntPtr L)
	{
		int result;
		try
		{
			// Five slots in this order: the instance, serverName, nickName, roleName, isNewRole.
			ToLua.CheckArgsCount(L, 5);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			string serverName = ToLua.CheckString(L, 2);
			string nickName = ToLua.CheckString(L, 3);
			string roleName = ToLua.CheckString(L, 4);
			// isNewRole must be a real Lua boolean; a number such as 0 or 1 is rejected.
			bool isNewRole = LuaDLL.luaL_checkboolean(L, 5);
			// The three strings are read by position from slots 2 to 4, so swapping two of them in
			// Lua passes every check and reaches the call unchanged.
			sdkEngineScript.sdkUpdateUserInfo(serverName, nickName, roleName, isNewRole);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onInitSuccess(IntPtr L)
	{
		int result;
		try
		{
			// The on* entries have the same shape: the instance plus one string, exactly two stack
			// values, and no result.
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			string message = ToLua.CheckString(L, 2);
			sdkEngineScript.onInitSuccess(message);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onLoginSuccess(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			// The string is named json here, but this wrapper does not parse it. Any Lua string is
			// forwarded unchanged.
			string json = ToLua.CheckString(L, 2);
			sdkEngineScript.onLoginSuccess(json);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onLogoutSuccess(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			string json = ToLua.CheckString(L, 2);
			sdkEngineScript.onLogoutSuccess(json);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onPaySuccess(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			string json = ToLua.CheckString(L, 2);
			// Same two-value shape as onLoginSuccess, forwarding to onPaySuccess.
			sdkEngineScript.onPaySuccess(json);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onPayComplete(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			string json = ToLua.CheckString(L, 2);
			// Same two-value shape, forwarding to onPayComplete.
			sdkEngineScript.onPayComplete(json);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onPayFail(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			string json = ToLua.CheckString(L, 2);
			// Same two-value shape, forwarding to onPayFail.
			sdkEngineScript.onPayFail(json);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onPayCancel(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			string json = ToLua.CheckString(L, 2);
			// Same two-value shape, forwarding to onPayCancel.
			sdkEngineScript.onPayCancel(json);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onExit(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			// Takes only the instance, so unlike the other on* entries it is called with no
			// string.
			sdkEngineScript.onExit();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int onLogout(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			// Unlike onLogoutSuccess, the string here is read as an error message. Both entries
			// still require exactly two stack values.
			string errorMsg = ToLua.CheckString(L, 2);
			sdkEngineScript.onLogout(errorMsg);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int GetHashValue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			// The table must be a wrapped System.Collections.Hashtable. A Lua table does not
			// satisfy this check.
			Hashtable hash = (Hashtable)ToLua.CheckObject(L, 2, typeof(Hashtable));
			string key = ToLua.CheckString(L, 3);
			string hashValue = sdkEngineScript.GetHashValue(hash, key);
			// The looked-up value is pushed as a Lua string and counted as one result.
			LuaDLL.lua_pushstring(L, hashValue);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int op_Equality(IntPtr L)
	{
		int result;
		try
		{
			// Both operands are read with ToObject, which does not type-check, so nil operands
			// reach the comparison. A value that is not a UnityEngine.Object fails the cast and
			// becomes a Lua error.
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object x = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object y = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// UnityEngine.Object's overloaded == is used, so a destroyed object compares equal to
			// null, and two wrappers of the same live object compare true.
			bool b = x == y;
			LuaDLL.lua_pushboolean(L, b);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventRegister(IntPtr L)
	{
		int result;
		try
		{
			// Static getters read nothing from the stack and need no instance. They push the
			// field's current value, which a Lua assignment may already have changed.
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventRegister);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventLevel10(IntPtr L)
	{
		int result;
		try
		{
			// Same as EventRegister, for the EventLevel10 field.
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventLevel10);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventStage23(IntPtr L)
	{
		int result;
		try
		{
			// Same as EventRegister, for the EventStage23 field.
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventStage23);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventStage60(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventStage60);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventLevel40(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventLevel40);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventLevel50(IntPtr L)
	{
		int result;
		try
		{
			// Same as EventRegister, for the EventLevel50 field.
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventLevel50);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventLevel100(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventLevel100);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventLevel150(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventLevel150);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventVip1(IntPtr L)
	{
		int result;
		try
		{
			// Same as EventRegister, for the EventVip1 field.
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventVip1);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventVip5(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventVip5);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventVip7(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventVip7);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_EventVip10(IntPtr L)
	{
		int result;
		try
		{
			LuaDLL.lua_pushstring(L, SdkEngineScript.EventVip10);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_instance(IntPtr L)
	{
		int result;
		try
		{
			// Pushes whatever the static field holds now. Reading does not create an instance, so
			// the value is the last one assigned, from C# or through set_instance.
			ToLua.Push(L, SdkEngineScript.instance);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnLogin(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// ToObject is used instead of a checked read, so a nil receiver yields null. The
			// member access below then throws, and the catch reports it with the index message.
			obj = ToLua.ToObject(L, 1);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)obj;
			// The field's current delegate, possibly null when none was assigned, is handed to
			// Push unchanged.
			Action<int, string> onLogin = sdkEngineScript.OnLogin;
			ToLua.Push(L, onLogin);
			result = 1;
		}
		catch (Exception e)
		{
			// A null receiver gets a Lua-style "attempt to index" message, and any other failure
			// keeps the exception's own text.
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnLogin on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_OnQay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)obj;
			// Same as get_OnLogin, but the field is an Action<int>.
			Action<int> onQay = sdkEngineScript.OnQay;
			ToLua.Push(L, onQay);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnQay on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_loginSuccessEvent(IntPtr L)
	{
		// Each read creates a new EventObject that carries only the event's name and no handler.
		// The setter below expects an object of this type back, with op and func filled in.
		ToLua.Push(L, new EventObject("SdkEngineScript.loginSuccessEvent"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_logoutSuccessEvent(IntPtr L)
	{
		// Same marker pattern as loginSuccessEvent, for the logout event.
		ToLua.Push(L, new EventObject("SdkEngineScript.logoutSuccessEvent"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_paySuccessEvent(IntPtr L)
	{
		ToLua.Push(L, new EventObject("SdkEngineScript.paySuccessEvent"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_payCompleteEvent(IntPtr L)
	{
		ToLua.Push(L, new EventObject("SdkEngineScript.payCompleteEvent"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_payFailEvent(IntPtr L)
	{
		// Same marker pattern, for the pay-fail event.
		ToLua.Push(L, new EventObject("SdkEngineScript.payFailEvent"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_payCancelEvent(IntPtr L)
	{
		ToLua.Push(L, new EventObject("SdkEngineScript.payCancelEvent"));
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventRegister(IntPtr L)
	{
		try
		{
			// Setters for static fields take the new value from slot 2 and never read slot 1.
			string eventRegister = ToLua.CheckString(L, 2);
			SdkEngineScript.EventRegister = eventRegister;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventLevel10(IntPtr L)
	{
		try
		{
			// Same as set_EventRegister, writing EventLevel10.
			string eventLevel = ToLua.CheckString(L, 2);
			SdkEngineScript.EventLevel10 = eventLevel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventStage23(IntPtr L)
	{
		try
		{
			string eventStage = ToLua.CheckString(L, 2);
			SdkEngineScript.EventStage23 = eventStage;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventStage60(IntPtr L)
	{
		try
		{
			string eventStage = ToLua.CheckString(L, 2);
			SdkEngineScript.EventStage60 = eventStage;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventLevel40(IntPtr L)
	{
		try
		{
			// Same as set_EventRegister, writing EventLevel40.
			string eventLevel = ToLua.CheckString(L, 2);
			SdkEngineScript.EventLevel40 = eventLevel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventLevel50(IntPtr L)
	{
		try
		{
			string eventLevel = ToLua.CheckString(L, 2);
			SdkEngineScript.EventLevel50 = eventLevel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventLevel100(IntPtr L)
	{
		try
		{
			string eventLevel = ToLua.CheckString(L, 2);
			SdkEngineScript.EventLevel100 = eventLevel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventLevel150(IntPtr L)
	{
		try
		{
			string eventLevel = ToLua.CheckString(L, 2);
			SdkEngineScript.EventLevel150 = eventLevel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventVip1(IntPtr L)
	{
		try
		{
			// Same as set_EventRegister, writing EventVip1.
			string eventVipLevel = ToLua.CheckString(L, 2);
			SdkEngineScript.EventVip1 = eventVipLevel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventVip5(IntPtr L)
	{
		try
		{
			string eventVipLevel = ToLua.CheckString(L, 2);
			SdkEngineScript.EventVip5 = eventVipLevel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventVip7(IntPtr L)
	{
		try
		{
			string eventVipLevel = ToLua.CheckString(L, 2);
			SdkEngineScript.EventVip7 = eventVipLevel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_EventVip10(IntPtr L)
	{
		try
		{
			string eventVipLevel = ToLua.CheckString(L, 2);
			SdkEngineScript.EventVip10 = eventVipLevel;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_instance(IntPtr L)
	{
		try
		{
			// CheckUnityObject requires a SdkEngineScript in slot 2. The assignment replaces the
			// static reference for every later reader of instance.
			SdkEngineScript instance = (SdkEngineScript)ToLua.CheckUnityObject(L, 2, typeof(SdkEngineScript));
			SdkEngineScript.instance = instance;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, null);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnLogin(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			// As in the getter, a nil receiver becomes null, so the assignment below throws and is
			// reported with the index message.
			obj = ToLua.ToObject(L, 1);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)obj;
			Action<int, string> onLogin;
			// A raw Lua function is wrapped by DelegateFactory into an Action<int, string>. Any
			// other value must already be a C# delegate of that exact type, or CheckObject throws.
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onLogin = (DelegateFactory.CreateDelegate(typeof(Action<int, string>), func) as Action<int, string>);
			}
			else
			{
				onLogin = (Action<int, string>)ToLua.CheckObject(L, 2, typeof(Action<int, string>));
			}
			// Plain assignment drops the previous delegate, unlike the events below, where
			// handlers are added or removed one at a time.
			sdkEngineScript.OnLogin = onLogin;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnLogin on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_OnQay(IntPtr L)
	{
		object obj = null;
		int result;
		try
		{
			obj = ToLua.ToObject(L, 1);
			SdkEngineScript sdkEngineScript = (SdkEngineScript)obj;
			Action<int> onQay;
			// Takes the same two paths as set_OnLogin, with Action<int> as the target type.
			if (LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION)
			{
				LuaFunction func = ToLua.ToLuaFunction(L, 2);
				onQay = (DelegateFactory.CreateDelegate(typeof(Action<int>), func) as Action<int>);
			}
			else
			{
				onQay = (Action<int>)ToLua.CheckObject(L, 2, typeof(Action<int>));
			}
			sdkEngineScript.OnQay = onQay;
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index OnQay on a nil value" : e.Message);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_loginSuccessEvent(IntPtr L)
	{
		int result;
		try
		{
			// Unlike the delegate fields, the receiver here is checked, so a nil or wrong object
			// fails before the event is touched.
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			EventObject eventObject = null;
			// Only userdata, such as the EventObject from the getter, can reach the add or remove
			// logic. Assigning a plain function, table or nil throws the message below.
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'SdkEngineScript.loginSuccessEvent' can only appear on the left hand side of += or -= when used outside of the type 'SdkEngineScript'");
			}
			// Add wraps the Lua function in a new handler and appends it. Adding the same function
			// twice therefore subscribes it twice, and it runs twice per raise.
			if (eventObject.op == EventOp.Add)
			{
				SdkEngineScript.LoginSuccessHandler handlerInstance = (SdkEngineScript.LoginSuccessHandler)DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LoginSuccessHandler), eventObject.func);
				sdkEngineScript.loginSuccessEvent += handlerInstance;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				// Removal reads the current delegate by field name through LuaMisc. C# outside the
				// declaring type may only use += and -= on an event, so it cannot read the event
				// directly.
				SdkEngineScript.LoginSuccessHandler loginSuccessHandler = (SdkEngineScript.LoginSuccessHandler)LuaMisc.GetEventHandler(sdkEngineScript, typeof(SdkEngineScript), "loginSuccessEvent");
				Delegate[] invocationList = loginSuccessHandler.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				// The loop scans handlers in subscription order and removes only the first whose
				// LuaDelegate target holds the same function. A function added twice needs two
				// removals, and handlers added from C# have no LuaDelegate target, so they are
				// skipped.
				for (int i = 0; i < invocationList.Length; i++)
				{
					loginSuccessHandler = (SdkEngineScript.LoginSuccessHandler)invocationList[i];
					LuaDelegate luaDelegate = loginSuccessHandler.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						sdkEngineScript.loginSuccessEvent -= loginSuccessHandler;
						// The removed wrapper's function is released later through DelayDispose
						// rather than immediately.
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				// The function carried by the event object is disposed on every remove path,
				// whether or not a matching handler was found.
				eventObject.func.Dispose();
			}
			// An op that is neither Add nor Sub falls through to here and leaves the event
			// unchanged.
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_logoutSuccessEvent(IntPtr L)
	{
		int result;
		try
		{
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'SdkEngineScript.logoutSuccessEvent' can only appear on the left hand side of += or -= when used outside of the type 'SdkEngineScript'");
			}
			// Follows the same add and remove steps as loginSuccessEvent, with
			// LogoutSuccessHandler as the delegate type.
			if (eventObject.op == EventOp.Add)
			{
				SdkEngineScript.LogoutSuccessHandler handlerInstance = (SdkEngineScript.LogoutSuccessHandler)DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LogoutSuccessHandler), eventObject.func);
				sdkEngineScript.logoutSuccessEvent += handlerInstance;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				SdkEngineScript.LogoutSuccessHandler logoutSuccessHandler = (SdkEngineScript.LogoutSuccessHandler)LuaMisc.GetEventHandler(sdkEngineScript, typeof(SdkEngineScript), "logoutSuccessEvent");
				Delegate[] invocationList = logoutSuccessHandler.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					logoutSuccessHandler = (SdkEngineScript.LogoutSuccessHandler)invocationList[i];
					LuaDelegate luaDelegate = logoutSuccessHandler.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						sdkEngineScript.logoutSuccessEvent -= logoutSuccessHandler;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_paySuccessEvent(IntPtr L)
	{
		int result;
		try
		{
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'SdkEngineScript.paySuccessEvent' can only appear on the left hand side of += or -= when used outside of the type 'SdkEngineScript'");
			}
			// Follows the same add and remove steps as loginSuccessEvent, with PaySuccessHandler
			// as the delegate type.
			if (eventObject.op == EventOp.Add)
			{
				SdkEngineScript.PaySuccessHandler handlerInstance = (SdkEngineScript.PaySuccessHandler)DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PaySuccessHandler), eventObject.func);
				sdkEngineScript.paySuccessEvent += handlerInstance;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				SdkEngineScript.PaySuccessHandler paySuccessHandler = (SdkEngineScript.PaySuccessHandler)LuaMisc.GetEventHandler(sdkEngineScript, typeof(SdkEngineScript), "paySuccessEvent");
				Delegate[] invocationList = paySuccessHandler.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					paySuccessHandler = (SdkEngineScript.PaySuccessHandler)invocationList[i];
					LuaDelegate luaDelegate = paySuccessHandler.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						sdkEngineScript.paySuccessEvent -= paySuccessHandler;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_payCompleteEvent(IntPtr L)
	{
		int result;
		try
		{
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'SdkEngineScript.payCompleteEvent' can only appear on the left hand side of += or -= when used outside of the type 'SdkEngineScript'");
			}
			// Follows the same add and remove steps as loginSuccessEvent, with PayCompleteHandler
			// as the delegate type.
			if (eventObject.op == EventOp.Add)
			{
				SdkEngineScript.PayCompleteHandler handlerInstance = (SdkEngineScript.PayCompleteHandler)DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCompleteHandler), eventObject.func);
				sdkEngineScript.payCompleteEvent += handlerInstance;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				SdkEngineScript.PayCompleteHandler payCompleteHandler = (SdkEngineScript.PayCompleteHandler)LuaMisc.GetEventHandler(sdkEngineScript, typeof(SdkEngineScript), "payCompleteEvent");
				Delegate[] invocationList = payCompleteHandler.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					payCompleteHandler = (SdkEngineScript.PayCompleteHandler)invocationList[i];
					LuaDelegate luaDelegate = payCompleteHandler.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						sdkEngineScript.payCompleteEvent -= payCompleteHandler;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_payFailEvent(IntPtr L)
	{
		int result;
		try
		{
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'SdkEngineScript.payFailEvent' can only appear on the left hand side of += or -= when used outside of the type 'SdkEngineScript'");
			}
			// Follows the same add and remove steps as loginSuccessEvent, with PayFailHandler as
			// the delegate type.
			if (eventObject.op == EventOp.Add)
			{
				SdkEngineScript.PayFailHandler handlerInstance = (SdkEngineScript.PayFailHandler)DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayFailHandler), eventObject.func);
				sdkEngineScript.payFailEvent += handlerInstance;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				SdkEngineScript.PayFailHandler payFailHandler = (SdkEngineScript.PayFailHandler)LuaMisc.GetEventHandler(sdkEngineScript, typeof(SdkEngineScript), "payFailEvent");
				Delegate[] invocationList = payFailHandler.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					payFailHandler = (SdkEngineScript.PayFailHandler)invocationList[i];
					LuaDelegate luaDelegate = payFailHandler.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						sdkEngineScript.payFailEvent -= payFailHandler;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_payCancelEvent(IntPtr L)
	{
		int result;
		try
		{
			SdkEngineScript sdkEngineScript = (SdkEngineScript)ToLua.CheckObject(L, 1, typeof(SdkEngineScript));
			EventObject eventObject = null;
			if (LuaDLL.lua_isuserdata(L, 2) != 0)
			{
				eventObject = (EventObject)ToLua.ToObject(L, 2);
			}
			else
			{
				return LuaDLL.luaL_throw(L, "The event 'SdkEngineScript.payCancelEvent' can only appear on the left hand side of += or -= when used outside of the type 'SdkEngineScript'");
			}
			// Follows the same add and remove steps as loginSuccessEvent, with PayCancelHandler as
			// the delegate type.
			if (eventObject.op == EventOp.Add)
			{
				SdkEngineScript.PayCancelHandler handlerInstance = (SdkEngineScript.PayCancelHandler)DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCancelHandler), eventObject.func);
				sdkEngineScript.payCancelEvent += handlerInstance;
			}
			else if (eventObject.op == EventOp.Sub)
			{
				SdkEngineScript.PayCancelHandler payCancelHandler = (SdkEngineScript.PayCancelHandler)LuaMisc.GetEventHandler(sdkEngineScript, typeof(SdkEngineScript), "payCancelEvent");
				Delegate[] invocationList = payCancelHandler.GetInvocationList();
				LuaState luaState = LuaState.Get(L);
				for (int i = 0; i < invocationList.Length; i++)
				{
					payCancelHandler = (SdkEngineScript.PayCancelHandler)invocationList[i];
					LuaDelegate luaDelegate = payCancelHandler.Target as LuaDelegate;
					if (luaDelegate != null && luaDelegate.func == eventObject.func)
					{
						sdkEngineScript.payCancelEvent -= payCancelHandler;
						luaState.DelayDispose(luaDelegate.func);
						break;
					}
				}
				eventObject.func.Dispose();
			}
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SdkEngineScript_PayCancelHandler(IntPtr L)
	{
		int result;
		try
		{
			// The stack size picks the form. One value wraps the function alone, while two or more
			// bind slot 2 as the self table passed to the function. Values past slot 2 are
			// ignored.
			int num = LuaDLL.lua_gettop(L);
			// Slot 1 must be a Lua function; anything else throws before a delegate is made.
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCancelHandler), func);
				ToLua.Push(L, o);
			}
			else
			{
				// The self table is checked, so a second argument that is not a table becomes a
				// Lua error instead of being dropped.
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCancelHandler), func, self);
				ToLua.Push(L, o2);
			}
			// Each branch pushes exactly one delegate, so a successful call returns 1.
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SdkEngineScript_PayFailHandler(IntPtr L)
	{
		int result;
		try
		{
			// Same two forms as the PayCancelHandler constructor, building a PayFailHandler.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayFailHandler), func);
				ToLua.Push(L, o);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayFailHandler), func, self);
				ToLua.Push(L, o2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SdkEngineScript_PayCompleteHandler(IntPtr L)
	{
		int result;
		try
		{
			// Same two forms as the PayCancelHandler constructor, building a PayCompleteHandler.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCompleteHandler), func);
				ToLua.Push(L, o);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PayCompleteHandler), func, self);
				ToLua.Push(L, o2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SdkEngineScript_PaySuccessHandler(IntPtr L)
	{
		int result;
		try
		{
			// Same two forms as the PayCancelHandler constructor, building a PaySuccessHandler.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PaySuccessHandler), func);
				ToLua.Push(L, o);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.PaySuccessHandler), func, self);
				ToLua.Push(L, o2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SdkEngineScript_LogoutSuccessHandler(IntPtr L)
	{
		int result;
		try
		{
			// Same two forms as the PayCancelHandler constructor, building a LogoutSuccessHandler.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LogoutSuccessHandler), func);
				ToLua.Push(L, o);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LogoutSuccessHandler), func, self);
				ToLua.Push(L, o2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int SdkEngineScript_LoginSuccessHandler(IntPtr L)
	{
		int result;
		try
		{
			// Same two forms as the PayCancelHandler constructor, building a LoginSuccessHandler.
			// The result can be added to loginSuccessEvent from C#, but a Lua-side removal matches
			// only on the wrapped function.
			int num = LuaDLL.lua_gettop(L);
			LuaFunction func = ToLua.CheckLuaFunction(L, 1);
			if (num == 1)
			{
				Delegate o = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LoginSuccessHandler), func);
				ToLua.Push(L, o);
			}
			else
			{
				LuaTable self = ToLua.CheckLuaTable(L, 2);
				Delegate o2 = DelegateFactory.CreateDelegate(typeof(SdkEngineScript.LoginSuccessHandler), func, self);
				ToLua.Push(L, o2);
			}
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, null);
		}
		return result;
	}
}
