/*
 * Puts DG.Tweening.PathType in Lua as an enum with two read-only values, Linear and CatmullRom.
 * IntToEnum casts a truncated number to PathType with no range check.
 */
using System;
using LuaInterface;

public class DG_Tweening_PathTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(DG.Tweening.PathType));
		// PathType.Linear in Lua is a separate value from Ease.Linear, though both carry the same
		// name.
		L.RegVar("Linear", get_Linear, null);
		L.RegVar("CatmullRom", get_CatmullRom, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Linear(IntPtr L)
	{
		ToLua.Push(L, DG.Tweening.PathType.Linear);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_CatmullRom(IntPtr L)
	{
		ToLua.Push(L, DG.Tweening.PathType.CatmullRom);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		DG.Tweening.PathType o = (DG.Tweening.PathType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
