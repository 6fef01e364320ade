/*
 * Binds ChangeBattlePos for Lua. Register declares it as a MonoBehaviour subclass and maps its
 * four methods, equality, tostring and the OnChange delegate onto the static callbacks below. Each
 * callback reads its arguments from the Lua stack by position, with the component itself at index
 * 1. It calls the C# member, pushes any result and returns how many values it pushed: 0 for void
 * calls and 1 otherwise. Exceptions go back to Lua through toluaL_exception.
 */
using System;
using LuaInterface;

public class ChangeBattlePosWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(ChangeBattlePos), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("SetBattleObj", SetBattleObj);
		L.RegFunction("Change", Change);
		L.RegFunction("GetParent", GetParent);
		L.RegFunction("GetTexture", GetTexture);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("OnChange", get_OnChange, set_OnChange);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetBattleObj(IntPtr L)
	{
		try
		{
			// Exactly four values: the component, a GameObject and two numbers.
			ToLua.CheckArgsCount(L, 4);
			ChangeBattlePos obj = (ChangeBattlePos)ToLua.CheckObject(L, 1, typeof(ChangeBattlePos));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			// Lua numbers are cast to int, which truncates toward zero: 2.9 becomes 2 and -1.5
			// becomes -1.
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 3);
			int arg2 = (int)LuaDLL.luaL_checknumber(L, 4);
			obj.SetBattleObj(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Change(IntPtr L)
	{
		try
		{
			// Three values: the component and two GameObjects passed straight on to Change.
			ToLua.CheckArgsCount(L, 3);
			ChangeBattlePos obj = (ChangeBattlePos)ToLua.CheckObject(L, 1, typeof(ChangeBattlePos));
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 3, typeof(UnityEngine.GameObject));
			obj.Change(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetParent(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			ChangeBattlePos obj = (ChangeBattlePos)ToLua.CheckObject(L, 1, typeof(ChangeBattlePos));
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			UnityEngine.Transform o = obj.GetParent(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetTexture(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			ChangeBattlePos obj = (ChangeBattlePos)ToLua.CheckObject(L, 1, typeof(ChangeBattlePos));
			UnityEngine.RenderTexture o = obj.GetTexture();
			ToLua.Push(L, o);
			return 1;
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
			// ToObject does not check the type, so nil reaches the comparison as null, and Unity's
			// overloaded == then treats a destroyed object as equal to nil.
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
	static int get_OnChange(IntPtr L)
	{
		// Declared outside the try so the catch can tell a nil receiver, which gets its own
		// message, from any other failure.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ChangeBattlePos obj = (ChangeBattlePos)o;
			System.Action<string> ret = obj.OnChange;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnChange on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_OnChange(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			ChangeBattlePos obj = (ChangeBattlePos)o;
			// DelegateFactory wraps a Lua function into an Action<string> whose Target is a
			// LuaDelegate; anything else must already be such a delegate. Assignment replaces
			// whatever handler was set before.
			System.Action<string> arg0 = LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION ? (System.Action<string>)DelegateFactory.CreateDelegate(typeof(System.Action<string>), ToLua.ToLuaFunction(L, 2)) : (System.Action<string>)ToLua.CheckObject(L, 2, typeof(System.Action<string>));
			obj.OnChange = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index OnChange on a nil value" : e.Message);
		}
	}
}
