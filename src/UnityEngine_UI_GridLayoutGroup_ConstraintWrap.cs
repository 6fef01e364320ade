/*
 * Exposes GridLayoutGroup.Constraint to Lua: Flexible, FixedColumnCount and FixedRowCount are
 * fields read through getters, and IntToEnum converts numbers from Lua back to the enum.
 */
using System;
using LuaInterface;

public class UnityEngine_UI_GridLayoutGroup_ConstraintWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.UI.GridLayoutGroup.Constraint));
		L.RegVar("Flexible", get_Flexible, null);
		L.RegVar("FixedColumnCount", get_FixedColumnCount, null);
		L.RegVar("FixedRowCount", get_FixedRowCount, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Flexible(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Constraint.Flexible);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FixedColumnCount(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Constraint.FixedColumnCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_FixedRowCount(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.UI.GridLayoutGroup.Constraint.FixedRowCount);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// A numeric string such as "2" converts like the number 2, any other non-numeric value
		// gives 0, and 2.7 truncates to 2 before the cast to Constraint.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		UnityEngine.UI.GridLayoutGroup.Constraint o = (UnityEngine.UI.GridLayoutGroup.Constraint)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
