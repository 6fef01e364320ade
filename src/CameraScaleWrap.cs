/// <summary>
/// Binds CameraScale to Lua as a class deriving from MonoBehaviour, with two instance methods plus
/// equality and string metamethods. Instance callbacks expect the CameraScale itself at stack index
/// 1, with any arguments after it. Like the other wrappers, they return the number of results
/// pushed and convert exceptions into Lua errors.
/// </summary>
public class CameraScaleWrap {
	public static void Register(LuaInterface.LuaState L) {
		L.BeginClass(typeof(CameraScale), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("SetFieldOfView", new LuaInterface.LuaCSFunction(SetFieldOfView));
		L.RegFunction("Reset", new LuaInterface.LuaCSFunction(Reset));
		L.RegFunction("__eq", new LuaInterface.LuaCSFunction(op_Equality));
		L.RegFunction("__tostring", new LuaInterface.LuaCSFunction(LuaInterface.ToLua.op_ToString));
		L.EndClass();
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetFieldOfView(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			CameraScale obj = (CameraScale)LuaInterface.ToLua.CheckObject(L, 1, typeof(CameraScale));
			// The double from Lua is narrowed to float, so values needing more precision than a
			// float holds are rounded.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SetFieldOfView(arg0);
			return 0;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Reset(System.IntPtr L) {
		try {
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			CameraScale obj = (CameraScale)LuaInterface.ToLua.CheckObject(L, 1, typeof(CameraScale));
			obj.Reset();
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
			// Operands are read with ToObject and cast rather than checked as CameraScale. The ==
			// used is UnityEngine.Object's overloaded operator, which treats a destroyed object as
			// equal to null.
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			// One boolean was pushed, so 1 result is reported to Lua.
			return 1;
		}
		catch(System.Exception e) {
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}
}
