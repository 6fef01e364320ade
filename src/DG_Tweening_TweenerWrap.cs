/*
 * Declares DG.Tweening.Tweener to Lua as a Tween subclass, exposing just tostring.
 */
using System;
using LuaInterface;

public class DG_Tweening_TweenerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(DG.Tweening.Tweener), typeof(DG.Tweening.Tween));
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}
}
