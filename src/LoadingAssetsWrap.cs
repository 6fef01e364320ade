/*
 * Binds LoadingAssets to Lua with MonoBehaviour as its base. LoadBattleAsset and Destroy are
 * colon-called methods that take no further arguments, beside equality, string conversion and a
 * read-only Instance.
 */
using System;
using LuaInterface;

public class LoadingAssetsWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LoadingAssets), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("LoadBattleAsset", LoadBattleAsset);
		L.RegFunction("Destroy", Destroy);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadBattleAsset(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			LoadingAssets obj = (LoadingAssets)ToLua.CheckObject(L, 1, typeof(LoadingAssets));
			obj.LoadBattleAsset();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Destroy(IntPtr L)
	{
		try
		{
			// Only the receiver is accepted. This is an instance Destroy on LoadingAssets, not
			// UnityEngine.Object.Destroy, because that one is static and takes the object as an
			// argument.
			ToLua.CheckArgsCount(L, 1);
			LoadingAssets obj = (LoadingAssets)ToLua.CheckObject(L, 1, typeof(LoadingAssets));
			obj.Destroy();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int op_Equality(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			bool o = arg0 == arg1;
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Instance(IntPtr L)
	{
		try
		{
			// No setter is registered for Instance, so this getter is Lua's only access to it.
			ToLua.Push(L, LoadingAssets.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
