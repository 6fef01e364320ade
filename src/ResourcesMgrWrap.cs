/*
 * Binds ResourcesMgr to Lua as a class under MonoBehaviour, so Lua scripts call its asset bundle
 * and asset loading methods with colon syntax. Each callback expects the ResourcesMgr instance at
 * stack index 1, reads the remaining arguments, calls the matching method and pushes at most one
 * result. Methods with several C# overloads count the arguments with lua_gettop, test their types
 * and try the signatures in order. A managed exception inside any callback is caught and handed
 * back to Lua as an error through toluaL_exception.
 */
using System;
using LuaInterface;

public class ResourcesMgrWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ResourcesMgr), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("LoadManifest", LoadManifest);
		L.RegFunction("AddAssetBundle", AddAssetBundle);
		L.RegFunction("LoadAssetBundle", LoadAssetBundle);
		L.RegFunction("Preloaded", Preloaded);
		L.RegFunction("Load", Load);
		L.RegFunction("LoadSprite", LoadSprite);
		L.RegFunction("LoadAll", LoadAll);
		L.RegFunction("LoadAllSprite", LoadAllSprite);
		L.RegFunction("LoadAllAsync", LoadAllAsync);
		L.RegFunction("LoadAllSpriteAsync", LoadAllSpriteAsync);
		L.RegFunction("UnloadAssetBundle", UnloadAssetBundle);
		L.RegFunction("UnloadAll", UnloadAll);
		L.RegFunction("GetAssetBundle", GetAssetBundle);
		L.RegFunction("GetAssetBundleInfo", GetAssetBundleInfo);
		L.RegFunction("AddAssetDependencies", AddAssetDependencies);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		// Instance gets a null setter, so this class gives Lua only a getter for it.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadManifest(IntPtr L)
	{
		try
		{
			// The count includes the instance, so mgr:LoadManifest(name, callback) passes three
			// values.
			ToLua.CheckArgsCount(L, 3);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// A Lua function is wrapped into a System.Action by DelegateFactory; any other value
			// goes to CheckObject, which requires an Action object.
			System.Action arg1 = LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TFUNCTION ? (System.Action)DelegateFactory.CreateDelegate(typeof(System.Action), ToLua.ToLuaFunction(L, 3)) : (System.Action)ToLua.CheckObject(L, 3, typeof(System.Action));
			obj.LoadManifest(arg0, arg1);
			// Returning 0 tells Lua the call has no results.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddAssetBundle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// The third argument must already be an AssetBundleInfo object on the Lua side, such
			// as one returned by GetAssetBundleInfo.
			AssetBundleInfo arg1 = (AssetBundleInfo)ToLua.CheckObject(L, 3, typeof(AssetBundleInfo));
			obj.AddAssetBundle(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAssetBundle(IntPtr L)
	{
		try
		{
			// lua_gettop gives the number of values passed, the instance included.
			int count = LuaDLL.lua_gettop(L);

			// Signatures are tested in order and the first whose count and types match is called,
			// so the unchecked ToObject and ToString reads that follow are already type-checked.
			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(ResourcesMgr), typeof(string), typeof(System.Action)))
			{
				ResourcesMgr obj = (ResourcesMgr)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				System.Action arg1 = LuaDLL.lua_type(L, 3) == LuaTypes.LUA_TFUNCTION ? (System.Action)DelegateFactory.CreateDelegate(typeof(System.Action), ToLua.ToLuaFunction(L, 3)) : (System.Action)ToLua.CheckObject(L, 3, typeof(System.Action));
				obj.LoadAssetBundle(arg0, arg1);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(ResourcesMgr), typeof(string), typeof(LuaFunction)))
			{
				ResourcesMgr obj = (ResourcesMgr)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				// In this branch the Lua function is passed on as it is, not wrapped as a
				// delegate.
				LuaFunction arg1 = ToLua.ToLuaFunction(L, 3);
				obj.LoadAssetBundle(arg0, arg1);
				return 0;
			}
			else
			{
				// No signature matched, so the call raises a Lua error with this message.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ResourcesMgr.LoadAssetBundle");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Preloaded(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// The callback must be a Lua function, because this method has no delegate path.
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 3);
			obj.Preloaded(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Load(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// For example, mgr:Load("x") puts the instance and "x" on the stack, giving a count of
			// 2, so the one-string Load runs. mgr:Load("x", "y") gives a count of 3 and reaches
			// the two-string branch, and mgr:Load() falls through to the error.
			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(ResourcesMgr), typeof(string)))
			{
				ResourcesMgr obj = (ResourcesMgr)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				UnityEngine.Object o = obj.Load(arg0);
				ToLua.Push(L, o);
				// Returning 1 hands the single pushed value back to Lua.
				return 1;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(ResourcesMgr), typeof(string), typeof(string)))
			{
				ResourcesMgr obj = (ResourcesMgr)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				string arg1 = ToLua.ToString(L, 3);
				UnityEngine.Object o = obj.Load(arg0, arg1);
				ToLua.Push(L, o);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ResourcesMgr.Load");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadSprite(IntPtr L)
	{
		try
		{
			// LoadSprite has only one form, so both strings are required.
			ToLua.CheckArgsCount(L, 3);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			string arg1 = ToLua.CheckString(L, 3);
			UnityEngine.Object o = obj.LoadSprite(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAll(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// The result is typed object here, so ToLua.Push chooses the Lua form from its runtime
			// type.
			object o = obj.LoadAll(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAllSprite(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			object o = obj.LoadAllSprite(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAllAsync(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// The callback must be a Lua function, and the call itself returns nothing to Lua.
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 3);
			obj.LoadAllAsync(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LoadAllSpriteAsync(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// As with LoadAllAsync, the callback is a Lua function and nothing is returned.
			LuaFunction arg1 = ToLua.CheckLuaFunction(L, 3);
			obj.LoadAllSpriteAsync(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnloadAssetBundle(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// With two values only the bundle name is passed. The three-value form also forwards a
			// boolean, which CheckTypes confirms before lua_toboolean reads it.
			if (count == 2 && TypeChecker.CheckTypes(L, 1, typeof(ResourcesMgr), typeof(string)))
			{
				ResourcesMgr obj = (ResourcesMgr)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				obj.UnloadAssetBundle(arg0);
				return 0;
			}
			else if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(ResourcesMgr), typeof(string), typeof(bool)))
			{
				ResourcesMgr obj = (ResourcesMgr)ToLua.ToObject(L, 1);
				string arg0 = ToLua.ToString(L, 2);
				bool arg1 = LuaDLL.lua_toboolean(L, 3);
				obj.UnloadAssetBundle(arg0, arg1);
				return 0;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to method: ResourcesMgr.UnloadAssetBundle");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int UnloadAll(IntPtr L)
	{
		try
		{
			// Only the instance is expected, so any extra argument makes CheckArgsCount raise a
			// Lua error.
			ToLua.CheckArgsCount(L, 1);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			obj.UnloadAll();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAssetBundle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// AssetBundle is a Unity object and goes through ToLua.Push.
			UnityEngine.AssetBundle o = obj.GetAssetBundle(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAssetBundleInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			AssetBundleInfo o = obj.GetAssetBundleInfo(arg0);
			// AssetBundleInfo goes through PushObject, the path for plain objects, unlike the
			// Unity objects pushed elsewhere in this class.
			ToLua.PushObject(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddAssetDependencies(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			ResourcesMgr obj = (ResourcesMgr)ToLua.CheckObject(L, 1, typeof(ResourcesMgr));
			string arg0 = ToLua.CheckString(L, 2);
			// The dependency list must be readable as a string array, or CheckStringArray raises a
			// Lua error.
			string[] arg1 = ToLua.CheckStringArray(L, 3);
			obj.AddAssetDependencies(arg0, arg1);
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
			// Both values are cast to UnityEngine.Object; anything else throws
			// InvalidCastException, which the catch turns into a Lua error.
			UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.ToObject(L, 1);
			UnityEngine.Object arg1 = (UnityEngine.Object)ToLua.ToObject(L, 2);
			// Unity's overloaded == is used, so a destroyed object compares equal to nil.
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
			// Each Lua read of Instance reads the C# property again, and this callback caches
			// nothing on the Lua side.
			ToLua.Push(L, ResourcesMgr.Instance);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
