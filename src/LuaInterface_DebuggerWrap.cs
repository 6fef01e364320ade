/*
 * Registers an empty static library named Debugger in the Lua state.
 */
using System;
using LuaInterface;

public class LuaInterface_DebuggerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("Debugger");
		L.EndStaticLibs();
	}
}
