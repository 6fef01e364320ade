/*
 * Exposes the PanelLayer enum to Lua as five read-only values, plus IntToEnum, which turns a Lua
 * number into a PanelLayer.
 */
using System;
using LuaInterface;

public class PanelLayerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(PanelLayer));
		// Each member is registered with a getter and a null setter, so Lua can read these values
		// but not assign them.
		L.RegVar("Bottom", get_Bottom, null);
		L.RegVar("Basis", get_Basis, null);
		L.RegVar("Middle", get_Middle, null);
		L.RegVar("Alert", get_Alert, null);
		L.RegVar("Top", get_Top, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Bottom(IntPtr L)
	{
		ToLua.Push(L, PanelLayer.Bottom);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Basis(IntPtr L)
	{
		ToLua.Push(L, PanelLayer.Basis);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Middle(IntPtr L)
	{
		ToLua.Push(L, PanelLayer.Middle);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Alert(IntPtr L)
	{
		ToLua.Push(L, PanelLayer.Alert);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Top(IntPtr L)
	{
		ToLua.Push(L, PanelLayer.Top);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives 0 for a value that is not a number, and the result is truncated and
		// cast without a range check. For example, 7 yields (PanelLayer)7 even though no such
		// member exists.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		PanelLayer o = (PanelLayer)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
