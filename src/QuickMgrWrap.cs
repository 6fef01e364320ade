/*
 * Binds QuickMgr to Lua: login, role and toolbar calls, queries, the listener callbacks, __eq, a
 * static Instance and the delegate fields OnLogin and OnQay. Instance methods expect the QuickMgr
 * as the first stack value, so each count is one more than the C# parameters. Query results are
 * pushed as Lua booleans, integers or strings; void calls push nothing and return 0. Lua functions
 * assigned to the delegate fields are wrapped through DelegateFactory, so C# code that invokes
 * OnLogin or OnQay runs Lua.
 */
using System;
using LuaInterface;

public class QuickMgrWrap
{
	public static void Register(LuaState L)
	{
		// Registered with quicksdk.QuickSDKListener as its base, so Lua lookups on a QuickMgr can
		// reach members registered for that base class.
		L.BeginClass(typeof(QuickMgr), typeof(quicksdk.QuickSDKListener));
		L.RegFunction("Login", Login);
		L.RegFunction("Logout", Logout);
		L.RegFunction("SetGameInfo", SetGameInfo);
		L.RegFunction("Qay", Qay);
		L.RegFunction("CreateRole", CreateRole);
		L.RegFunction("EnterGame", EnterGame);
		L.RegFunction("UpdateRoleInfo", UpdateRoleInfo);
		L.RegFunction("Exit", Exit);
		L.RegFunction("IsHasExitDialog", IsHasExitDialog);
		L.RegFunction("ShowToolbar", ShowToolbar);
		L.RegFunction("HideToolbar", HideToolbar);
		L.RegFunction("EnterUserCenter", EnterUserCenter);
		L.RegFunction("EnterBBS", EnterBBS);
		L.RegFunction("EnterCustomer", EnterCustomer);
		L.RegFunction("GetUserId", GetUserId);
		L.RegFunction("GetChannelType", GetChannelType);
		L.RegFunction("GetChannelName", GetChannelName);
		L.RegFunction("IsFuctionSupport", IsFuctionSupport);
		L.RegFunction("GetConfigValue", GetConfigValue);
		// Names mix casing, such as PauseGame next to onResumeGame and OnQaySuccess next to
		// onLoginSuccess. Lua lookups are case-sensitive, so scripts must use each name exactly as
		// it is registered here.
		L.RegFunction("PauseGame", PauseGame);
		L.RegFunction("onResumeGame", onResumeGame);
		L.RegFunction("onInitSuccess", onInitSuccess);
		L.RegFunction("onInitFailed", onInitFailed);
		L.RegFunction("onLoginSuccess", onLoginSuccess);
		L.RegFunction("onSwitchAccountSuccess", onSwitchAccountSuccess);
		L.RegFunction("onLoginFailed", onLoginFailed);
		L.RegFunction("onLogoutSuccess", onLogoutSuccess);
		L.RegFunction("OnQaySuccess", OnQaySuccess);
		L.RegFunction("OnQayCancel", OnQayCancel);
		L.RegFunction("OnQayFailed", OnQayFailed);
		L.RegFunction("onExitSuccess", onExitSuccess);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Instance has both a getter and a setter, so a Lua script can replace the static QuickMgr
		// instance.
		L.RegVar("Instance", get_Instance, set_Instance);
		L.RegVar("OnLogin", get_OnLogin, set_OnLogin);
		L.RegVar("OnQay", get_OnQay, set_OnQay);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Login(IntPtr L)
	{
		try
		{
			// A count of 1 means the receiver alone. The same pattern holds for every method here
			// that takes no C# parameters, from Logout through onExitSuccess.
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.Login();
			return 0;
		}
		catch (Exception e)
		{
			// Any C# exception thrown by the check, the cast or the SDK call becomes a Lua error
			// in the calling script.
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Logout(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.Logout();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetGameInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// ToVarObject accepts whatever Lua value is in slot 2 and converts it to an object
			// with no type check. SetGameInfo therefore receives an object of any shape and must
			// handle it.
			object arg0 = ToLua.ToVarObject(L, 2);
			obj.SetGameInfo(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Qay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// As with SetGameInfo, slot 2 can hold any Lua value, and Qay receives it unchecked as
			// an object.
			object arg0 = ToLua.ToVarObject(L, 2);
			obj.Qay(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateRole(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.CreateRole();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterGame(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.EnterGame();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UpdateRoleInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.UpdateRoleInfo();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Exit(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.Exit();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsHasExitDialog(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// The C# bool is pushed as a Lua boolean, the single result.
			bool o = obj.IsHasExitDialog();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ShowToolbar(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.ShowToolbar();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HideToolbar(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.HideToolbar();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterUserCenter(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.EnterUserCenter();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterBBS(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.EnterBBS();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int EnterCustomer(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.EnterCustomer();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetUserId(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			string o = obj.GetUserId();
			// The user id is returned to Lua as a string.
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChannelType(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// The channel type is pushed as a Lua integer.
			int o = obj.GetChannelType();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChannelName(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// The channel name is returned to Lua as a string.
			string o = obj.GetChannelName();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsFuctionSupport(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// The feature code is truncated from double to int, so 3.7 is passed as 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			bool o = obj.IsFuctionSupport(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetConfigValue(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// The key is read with CheckString, and the looked-up value comes back to Lua as a
			// string.
			string arg0 = ToLua.CheckString(L, 2);
			string o = obj.GetConfigValue(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PauseGame(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// PauseGame and onResumeGame both take only the receiver and push no result.
			obj.PauseGame();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int onResumeGame(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.onResumeGame();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int onInitSuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.onInitSuccess();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int onInitFailed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// The listener callbacks are registered too, so Lua can call them directly. This one
			// needs a quicksdk.ErrorMsg object as its second value; anything else raises a Lua
			// error.
			quicksdk.ErrorMsg arg0 = (quicksdk.ErrorMsg)ToLua.CheckObject(L, 2, typeof(quicksdk.ErrorMsg));
			obj.onInitFailed(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int onLoginSuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// The second value must be a quicksdk.UserInfo object, the same type that
			// onSwitchAccountSuccess checks for.
			quicksdk.UserInfo arg0 = (quicksdk.UserInfo)ToLua.CheckObject(L, 2, typeof(quicksdk.UserInfo));
			obj.onLoginSuccess(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int onSwitchAccountSuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			quicksdk.UserInfo arg0 = (quicksdk.UserInfo)ToLua.CheckObject(L, 2, typeof(quicksdk.UserInfo));
			// This checks the same UserInfo type as onLoginSuccess; only the C# method called
			// differs.
			obj.onSwitchAccountSuccess(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int onLoginFailed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// This takes the same ErrorMsg argument as onInitFailed.
			quicksdk.ErrorMsg arg0 = (quicksdk.ErrorMsg)ToLua.CheckObject(L, 2, typeof(quicksdk.ErrorMsg));
			obj.onLoginFailed(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int onLogoutSuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			obj.onLogoutSuccess();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnQaySuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// OnQaySuccess, OnQayCancel and OnQayFailed all require a quicksdk.QayResult as their
			// second value.
			quicksdk.QayResult arg0 = (quicksdk.QayResult)ToLua.CheckObject(L, 2, typeof(quicksdk.QayResult));
			obj.OnQaySuccess(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnQayCancel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// The cancel path uses the same QayResult check as the success and failure paths.
			quicksdk.QayResult arg0 = (quicksdk.QayResult)ToLua.CheckObject(L, 2, typeof(quicksdk.QayResult));
			obj.OnQayCancel(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OnQayFailed(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// The failure path uses the same QayResult check; only the C# method called differs.
			quicksdk.QayResult arg0 = (quicksdk.QayResult)ToLua.CheckObject(L, 2, typeof(quicksdk.QayResult));
			obj.OnQayFailed(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int onExitSuccess(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			QuickMgr obj = (QuickMgr)ToLua.CheckObject(L, 1, typeof(QuickMgr));
			// onExitSuccess takes only the receiver and pushes no result.
			obj.onExitSuccess();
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
			// Unity's overloaded == is used here, so a destroyed QuickMgr compares equal to nil.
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
		// This pushes the static QuickMgr.Instance and reads no receiver from the stack.
		ToLua.Push(L, QuickMgr.Instance);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_Instance(IntPtr L)
	{
		try
		{
			// The new value is the second stack value. CheckUnityObject requires it to be a
			// QuickMgr before it replaces the static instance.
			QuickMgr arg0 = (QuickMgr)ToLua.CheckUnityObject(L, 2, typeof(QuickMgr));
			QuickMgr.Instance = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnLogin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QuickMgr obj = (QuickMgr)o;
			// This pushes the delegate currently stored in OnLogin, which may be one that Lua set
			// earlier.
			System.Action<int, string> ret = obj.OnLogin;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			// o stays null when the receiver is nil, so that case produces "attempt to index
			// OnLogin on a nil value" instead of the raw exception text.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnLogin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnLogin(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QuickMgr obj = (QuickMgr)o;
			// A Lua function is wrapped into an Action<int, string> by DelegateFactory. Any other
			// value must already be that delegate type. The assignment replaces the stored
			// delegate rather than adding to it.
			System.Action<int, string> arg0 = LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION ? (System.Action<int, string>)DelegateFactory.CreateDelegate(typeof(System.Action<int, string>), ToLua.ToLuaFunction(L, 2)) : (System.Action<int, string>)ToLua.CheckObject(L, 2, typeof(System.Action<int, string>));
			obj.OnLogin = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnLogin on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_OnQay(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			QuickMgr obj = (QuickMgr)o;
			// This pushes the Action<int> held in OnQay back to Lua.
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
			QuickMgr obj = (QuickMgr)o;
			// OnQay is set the same way as OnLogin, but with Action<int>. The assignment
			// overwrites any earlier handler.
			System.Action<int> arg0 = LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION ? (System.Action<int>)DelegateFactory.CreateDelegate(typeof(System.Action<int>), ToLua.ToLuaFunction(L, 2)) : (System.Action<int>)ToLua.CheckObject(L, 2, typeof(System.Action<int>));
			obj.OnQay = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// As with OnLogin, a nil receiver gives "attempt to index OnQay on a nil value"
			// instead of the raw exception text.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnQay on a nil value" : e.Message);
		}
	}
}
