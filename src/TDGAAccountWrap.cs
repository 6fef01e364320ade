/*
 * Registers TDGAAccount with Lua as a plain object type, exposing only tostring.
 */
using System;
using LuaInterface;

public class TDGAAccountWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(TDGAAccount), typeof(object));
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}
}
