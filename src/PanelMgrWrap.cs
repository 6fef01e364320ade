/// <summary>
/// Exposes PanelMgr's methods and properties to Lua scripts through ToLua. Register must run
/// against a LuaState to build PanelMgr's Lua class table. After that, each static callback reads
/// its arguments from the Lua stack, calls the matching PanelMgr member and pushes any result back.
/// Each callback returns the number of values it pushed. Any C# exception is caught and handed to
/// toluaL_exception rather than escaping into native Lua code.
/// </summary>
public class PanelMgrWrap {
	public PanelMgrWrap() {}

	/// <summary>
	/// Every RegFunction and RegVar call lands on the class opened by BeginClass, so EndClass must
	/// stay last.
	/// </summary>
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(PanelMgr), typeof(UnityEngine.MonoBehaviour), null);
		L.RegFunction("CreatePanel", new LuaInterface.LuaCSFunction(CreatePanel));
		L.RegFunction("ClosePanel", new LuaInterface.LuaCSFunction(ClosePanel));
		L.RegFunction("SetParent", new LuaInterface.LuaCSFunction(SetParent));
		L.RegFunction("GetRaycastObjList", new LuaInterface.LuaCSFunction(GetRaycastObjList));
		L.RegFunction("ShowCanvas", new LuaInterface.LuaCSFunction(ShowCanvas));
		L.RegFunction("ShowBG", new LuaInterface.LuaCSFunction(ShowBG));
		// Lua's == on two PanelMgr values goes to op_Equality, which uses UnityEngine.Object's
		// overloaded == instead of reference identity.
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		// A property registered with a getter and a setter is readable and writable from Lua;
		// Instance and Parent below pass null as the setter, so Lua can only read them.
		L.RegVar("CanvasWidth", new LuaInterface.LuaCSFunction(get_CanvasWidth), new LuaInterface.LuaCSFunction(set_CanvasWidth));
		L.RegVar("CanvasHeight", new LuaInterface.LuaCSFunction(get_CanvasHeight), new LuaInterface.LuaCSFunction(set_CanvasHeight));
		L.RegVar("_loadingPanelList", new LuaInterface.LuaCSFunction(get__loadingPanelList), new LuaInterface.LuaCSFunction(set__loadingPanelList));
		L.RegVar("Instance", new LuaInterface.LuaCSFunction(get_Instance), null);
		L.RegVar("Parent", new LuaInterface.LuaCSFunction(get_Parent), null);
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int CreatePanel(System.IntPtr L) {
		try {
			// A colon call such as mgr:CreatePanel(name, fn) puts self, name and fn on the stack,
			// which is why three arguments are expected for a two-parameter method.
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			PanelMgr obj = (PanelMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(PanelMgr));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The Lua callback is passed to PanelMgr as a LuaFunction object, so the panel manager
			// can invoke it later from C#.
			LuaInterface.LuaFunction arg1 = LuaInterface.ToLua.CheckLuaFunction(L, 3);
			obj.CreatePanel(arg0, arg1);
			// Returning 0 tells Lua that no values were pushed, so the call yields nothing.
			return 0;
		}
		catch(System.Exception e) {
			// The exception is passed to toluaL_exception, and its return value becomes this
			// callback's result.
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ClosePanel(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			PanelMgr obj = (PanelMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(PanelMgr));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// Lua's third argument, after self and the panel name, is read as a boolean and
			// becomes ClosePanel's second parameter.
			bool arg1 = LuaInterface.LuaDLL.luaL_checkboolean(L, 3);
			obj.ClosePanel(arg0, arg1);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetParent(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			PanelMgr obj = (PanelMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(PanelMgr));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// The layer is read with CheckObject against typeof(PanelLayer), so Lua must pass a
			// PanelLayer value, not a plain number.
			PanelLayer arg1 = (PanelLayer)LuaInterface.ToLua.CheckObject(L, 3, typeof(PanelLayer));
			obj.SetParent(arg0, arg1);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetRaycastObjList(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			PanelMgr obj = (PanelMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(PanelMgr));
			UnityEngine.GameObject o = obj.GetRaycastObjList();
			LuaInterface.ToLua.Push(L, o);
			// Exactly one value, the GameObject pushed above, is returned to Lua.
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowCanvas(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			PanelMgr obj = (PanelMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(PanelMgr));
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.ShowCanvas(arg0);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int ShowBG(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			PanelMgr obj = (PanelMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(PanelMgr));
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.ShowBG(arg0);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject is used instead of CheckObject because either operand of == may be any
			// object. A non-Unity operand makes the cast throw, and the catch below reports it.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_CanvasWidth(System.IntPtr L) {
		// o is declared outside the try so the catch can tell a nil self from other failures. If
		// ToObject gives null, reading CanvasWidth throws, and the error names the property
		// instead of showing the exception message.
		object o = null;

		try {
			// Property getters skip CheckArgsCount; only self at index 1 is read.
			o = LuaInterface.ToLua.ToObject(L, 1);
			PanelMgr obj = (PanelMgr)o;
			float ret = obj.CanvasWidth;
			// The float is pushed as a Lua number.
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanvasWidth on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_CanvasHeight(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			PanelMgr obj = (PanelMgr)o;
			float ret = obj.CanvasHeight;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanvasHeight on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get__loadingPanelList(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			PanelMgr obj = (PanelMgr)o;
			System.Collections.Generic.List<string> ret = obj._loadingPanelList;
			// The list is pushed with PushObject, so Lua receives it as a List<string> object
			// rather than a Lua table.
			LuaInterface.ToLua.PushObject(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _loadingPanelList on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L) {
		try {
			// Instance is static, so no self is read from the stack and any argument Lua supplies
			// is ignored.
			LuaInterface.ToLua.Push(L, PanelMgr.Instance);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Parent(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			PanelMgr obj = (PanelMgr)o;
			UnityEngine.Transform ret = obj.Parent;
			// Push receives the Transform and sends it back to Lua as the value of Parent.
			LuaInterface.ToLua.Push(L, ret);
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index Parent on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_CanvasWidth(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			PanelMgr obj = (PanelMgr)o;
			// luaL_checknumber returns a double that is narrowed to float; for example, 1920
			// survives exactly, while 0.1 becomes the nearest float value.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.CanvasWidth = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanvasWidth on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_CanvasHeight(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			PanelMgr obj = (PanelMgr)o;
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			// The value is at index 2 because Lua's assignment to a property supplies self first
			// and the new value second.
			obj.CanvasHeight = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index CanvasHeight on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set__loadingPanelList(System.IntPtr L) {
		object o = null;

		try {
			o = LuaInterface.ToLua.ToObject(L, 1);
			PanelMgr obj = (PanelMgr)o;
			// The new value must be a List<string> object. It replaces the field's list reference
			// on the PanelMgr rather than changing the old list's contents.
			System.Collections.Generic.List<string> arg0 = (System.Collections.Generic.List<string>)LuaInterface.ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<string>));
			obj._loadingPanelList = arg0;
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index _loadingPanelList on a nil value" : e.Message);
		}
	}
}
