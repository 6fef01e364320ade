/*
 * Binds EventTriggerListener for Lua. Register maps Get, equality, tostring and seven fields onto
 * the static callbacks below, each field with both a getter and a setter. Callbacks read the stack
 * by position with the component at index 1, call or access the C# member, push any result and
 * report exceptions through toluaL_exception. onClick can be set from a Lua function or a
 * delegate, while the six lists are read and replaced only as whole List objects.
 */
using System;
using LuaInterface;

public class EventTriggerListenerWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(EventTriggerListener), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Get", Get);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("onClick", get_onClick, set_onClick);
		L.RegVar("onClickList", get_onClickList, set_onClickList);
		L.RegVar("onDownList", get_onDownList, set_onDownList);
		L.RegVar("onUpList", get_onUpList, set_onUpList);
		L.RegVar("onEnterList", get_onEnterList, set_onEnterList);
		L.RegVar("onExitList", get_onExitList, set_onExitList);
		L.RegVar("onSelectList", get_onSelectList, set_onSelectList);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int Get(IntPtr L)
	{
		try
		{
			// Takes exactly one GameObject and returns its listener, adding one when none exists,
			// so Lua gets the same component on every call for that object.
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			EventTriggerListener o = EventTriggerListener.Get(arg0);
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
			// Both sides are read unchecked and compared with Unity's ==, so a destroyed listener
			// equals nil. Comparing a non-Unity value fails at the cast.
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
	static int get_onClick(IntPtr L)
	{
		// Kept outside the try so a nil receiver can be reported as an indexing error on onClick
		// rather than with the raw exception text.
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// Returns the handler as stored: a delegate made earlier from a Lua function, another
			// C# delegate, or null when none was set.
			EventTriggerListener.VoidDelegate ret = obj.onClick;
			ToLua.Push(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onClick on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onClick(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// DelegateFactory turns a Lua function into a VoidDelegate, which on click calls it
			// with the GameObject and discards its results. Any other value is checked as a
			// VoidDelegate.
			EventTriggerListener.VoidDelegate arg0 = LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION ? (EventTriggerListener.VoidDelegate)DelegateFactory.CreateDelegate(typeof(EventTriggerListener.VoidDelegate), ToLua.ToLuaFunction(L, 2)) : (EventTriggerListener.VoidDelegate)ToLua.CheckObject(L, 2, typeof(EventTriggerListener.VoidDelegate));
			// Plain assignment replaces the previous handler; only the lists hold several.
			obj.onClick = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onClick on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onClickList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// Pushes the field's current List; once set_onClickList assigns another, events use
			// the new one.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> ret = obj.onClickList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onClickList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onClickList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// The second value is checked as a List of VoidDelegate. After the swap the component
			// stops reading the old list, so its handlers no longer run.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> arg0 = (System.Collections.Generic.List<EventTriggerListener.VoidDelegate>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventTriggerListener.VoidDelegate>));
			obj.onClickList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onClickList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onDownList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// Read by OnPointerDown, which runs each entry with the GameObject when a press starts
			// on it.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> ret = obj.onDownList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDownList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onDownList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// Replacing the list takes effect on the next pointer down; an event already running
			// keeps iterating its copy of the old one.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> arg0 = (System.Collections.Generic.List<EventTriggerListener.VoidDelegate>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventTriggerListener.VoidDelegate>));
			obj.onDownList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onDownList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onUpList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// onUpList backs OnPointerUp, the release that follows a press.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> ret = obj.onUpList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onUpList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onUpList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// Takes effect at the next release; handlers must match VoidDelegate, taking just the
			// GameObject.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> arg0 = (System.Collections.Generic.List<EventTriggerListener.VoidDelegate>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventTriggerListener.VoidDelegate>));
			obj.onUpList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onUpList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onEnterList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// onEnterList runs when the pointer moves onto the object, with each handler given the
			// GameObject.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> ret = obj.onEnterList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onEnterList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onEnterList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// Swaps the enter list as a whole; to keep existing handlers, add to the list from
			// get_onEnterList instead.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> arg0 = (System.Collections.Generic.List<EventTriggerListener.VoidDelegate>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventTriggerListener.VoidDelegate>));
			obj.onEnterList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onEnterList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onExitList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// OnPointerExit runs onExitList when the pointer leaves the object.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> ret = obj.onExitList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onExitList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onExitList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// The checked List replaces onExitList for every later exit event.
			System.Collections.Generic.List<EventTriggerListener.VoidDelegate> arg0 = (System.Collections.Generic.List<EventTriggerListener.VoidDelegate>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventTriggerListener.VoidDelegate>));
			obj.onExitList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onExitList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_onSelectList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// The select list holds BoolDelegates, called with the GameObject and true on select
			// or false on deselect.
			System.Collections.Generic.List<EventTriggerListener.BoolDelegate> ret = obj.onSelectList;
			ToLua.PushObject(L, ret);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onSelectList on a nil value" : e.Message);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int set_onSelectList(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			EventTriggerListener obj = (EventTriggerListener)o;
			// The type check here is against a List of BoolDelegate, not VoidDelegate, so a list
			// taken from a pointer field does not pass.
			System.Collections.Generic.List<EventTriggerListener.BoolDelegate> arg0 = (System.Collections.Generic.List<EventTriggerListener.BoolDelegate>)ToLua.CheckObject(L, 2, typeof(System.Collections.Generic.List<EventTriggerListener.BoolDelegate>));
			obj.onSelectList = arg0;
			return 0;
		}
		catch (Exception e)
		{
			// Same catch as every accessor here: a nil receiver gives the fixed onSelectList
			// message, and any other error gives its own text.
			return LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index onSelectList on a nil value" : e.Message);
		}
	}
}
