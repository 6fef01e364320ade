/*
 * Registers AsyncOperation as a Lua class over object, giving it only string conversion.
 */
using System;
using LuaInterface;

public class UnityEngine_AsyncOperationWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(UnityEngine.AsyncOperation), typeof(object));
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}
}
