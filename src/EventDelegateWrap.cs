/*
 * Declares EventDelegate to Lua as a plain object type with only tostring.
 */
using System;
using LuaInterface;

public class EventDelegateWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(EventDelegate), typeof(object));
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}
}
