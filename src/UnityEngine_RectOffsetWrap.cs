/*
 * Registers RectOffset as a Lua class over object, giving it only string conversion.
 */
using System;
using LuaInterface;

public class UnityEngine_RectOffsetWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.RectOffset), typeof(object));
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}
}
