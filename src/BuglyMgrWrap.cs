/// <summary>
/// Exposes five static BuglyMgr methods to Lua as a static library named BuglyMgr. Register must
/// run against the LuaState so the library is opened, each name is bound to its callback, and the
/// library is closed. Each callback checks the exact argument count and reads its arguments from
/// Lua stack positions starting at 1. It then forwards them to BuglyMgr and returns 0, because it
/// pushes no results. Any exception thrown while checking or calling is turned into a Lua error by
/// toluaL_exception rather than escaping the native callback.
/// </summary>
public class BuglyMgrWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginStaticLibs("BuglyMgr");
		L.RegFunction("Init", new LuaInterface.LuaCSFunction(Init));
		L.RegFunction("LogException", new LuaInterface.LuaCSFunction(LogException));
		L.RegFunction("ConfigDefault", new LuaInterface.LuaCSFunction(ConfigDefault));
		L.RegFunction("LogError", new LuaInterface.LuaCSFunction(LogError));
		L.RegFunction("SetUserId", new LuaInterface.LuaCSFunction(SetUserId));
		L.EndStaticLibs();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Init(System.IntPtr L) {
		try {
			// A call from Lua that passes any arguments fails here, before BuglyMgr.Init runs.
			LuaInterface.ToLua.CheckArgsCount(L, 0);
			BuglyMgr.Init();
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LogException(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// Stack index 1 must hold a System.Exception object and index 2 a string, or the check
			// raises an error.
			System.Exception arg0 = (System.Exception)LuaInterface.ToLua.CheckObject(L, 1, typeof(System.Exception));
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			BuglyMgr.LogException(arg0, arg1);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ConfigDefault(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			// The Lua number arrives as a double and the cast truncates toward zero, so 2.9
			// becomes 2.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 1);
			BuglyMgr.ConfigDefault(arg0);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int LogError(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			string arg1 = LuaInterface.ToLua.CheckString(L, 2);
			BuglyMgr.LogError(arg0, arg1);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetUserId(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			string arg0 = LuaInterface.ToLua.CheckString(L, 1);
			BuglyMgr.SetUserId(arg0);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
