/*
 * Registers DG.Tweening.LoopType as a Lua enum, with Restart, Yoyo and Incremental as read-only
 * values and IntToEnum for numeric conversion.
 */
using System;
using LuaInterface;

public class DG_Tweening_LoopTypeWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(DG.Tweening.LoopType));
		L.RegVar("Restart", get_Restart, null);
		L.RegVar("Yoyo", get_Yoyo, null);
		L.RegVar("Incremental", get_Incremental, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Restart(IntPtr L)
	{
		ToLua.Push(L, DG.Tweening.LoopType.Restart);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Yoyo(IntPtr L)
	{
		ToLua.Push(L, DG.Tweening.LoopType.Yoyo);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Incremental(IntPtr L)
	{
		ToLua.Push(L, DG.Tweening.LoopType.Incremental);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// There is no argument check here: a missing or non-number argument reads as 0, and 2.5
		// truncates to 2 before the unchecked enum cast.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		DG.Tweening.LoopType o = (DG.Tweening.LoopType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
