/*
 * Opens a Lua static library named DOTween and registers nothing in it.
 */
using System;
using LuaInterface;

public class DG_Tweening_DOTweenWrap
{
	public static void Register(LuaState L)
	{
		L.BeginStaticLibs("DOTween");
		L.EndStaticLibs();
	}
}
