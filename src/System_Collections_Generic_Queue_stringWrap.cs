/*
 * Binds Queue<string> to Lua with object as its base, and each registered Lua function forwards to
 * the matching Queue<string> member. Strings enter through CheckString and leave through
 * lua_pushstring, while arrays and enumerators are pushed with ToLua.Push. Instance methods expect
 * the queue itself in slot 1 and check an exact argument count before reading the stack. Every
 * callback catches exceptions and raises them as Lua errors, so calling Dequeue or Peek on an
 * empty queue shows up in Lua as an error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using LuaInterface;

public class System_Collections_Generic_Queue_stringWrap
{
	public static void Register(LuaState L)
	{
		// The Lua-side name is given explicitly as Queue_string, because Queue<string> is not a
		// valid Lua identifier.
		L.BeginClass(typeof(Queue<string>), typeof(object), "Queue_string");
		L.RegFunction("Clear", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.Clear));
		L.RegFunction("Contains", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.Contains));
		L.RegFunction("CopyTo", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.CopyTo));
		L.RegFunction("Dequeue", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.Dequeue));
		L.RegFunction("Peek", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.Peek));
		L.RegFunction("Enqueue", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.Enqueue));
		L.RegFunction("ToArray", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.ToArray));
		L.RegFunction("TrimExcess", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.TrimExcess));
		L.RegFunction("GetEnumerator", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.GetEnumerator));
		L.RegFunction("New", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap._CreateSystem_Collections_Generic_Queue_string));
		L.RegFunction("__tostring", new LuaCSFunction(ToLua.op_ToString));
		L.RegVar("Count", new LuaCSFunction(System_Collections_Generic_Queue_stringWrap.get_Count), null);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int _CreateSystem_Collections_Generic_Queue_string(IntPtr L)
	{
		int result;
		try
		{
			// The constructor overload is picked by argument count and type. No arguments gives an
			// empty queue. One IEnumerable<string> argument gives a copy of it, and one number
			// sets the initial capacity. The enumerable check runs first, so New(16) fails it,
			// passes the int check and gets capacity 16.
			int num = LuaDLL.lua_gettop(L);
			if (num == 0)
			{
				Queue<string> obj = new Queue<string>();
				ToLua.PushObject(L, obj);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, typeof(IEnumerable<string>)))
			{
				IEnumerable<string> collection = (IEnumerable<string>)ToLua.CheckObject(L, 1, typeof(IEnumerable<string>));
				Queue<string> obj2 = new Queue<string>(collection);
				ToLua.PushObject(L, obj2);
				result = 1;
			}
			else if (num == 1 && TypeChecker.CheckTypes(L, 1, typeof(int)))
			{
				// luaL_checknumber returns a double, and the cast truncates it toward zero, so 3.7
				// becomes capacity 3. A negative capacity makes the Queue constructor throw
				// ArgumentOutOfRangeException, which the catch turns into a Lua error.
				int capacity = (int)LuaDLL.luaL_checknumber(L, 1);
				Queue<string> obj3 = new Queue<string>(capacity);
				ToLua.PushObject(L, obj3);
				result = 1;
			}
			else
			{
				result = LuaDLL.luaL_throw(L, "invalid arguments to ctor method: System.Collections.Generic.Queue<string>.New");
			}
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Clear(IntPtr L)
	{
		int result;
		try
		{
			// Exactly one stack slot, the queue, is required. An extra argument raises an error
			// instead of being ignored.
			ToLua.CheckArgsCount(L, 1);
			Queue<string> queue = (Queue<string>)ToLua.CheckObject(L, 1, typeof(Queue<string>));
			queue.Clear();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Contains(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Queue<string> queue = (Queue<string>)ToLua.CheckObject(L, 1, typeof(Queue<string>));
			string item = ToLua.CheckString(L, 2);
			bool flag = queue.Contains(item);
			LuaDLL.lua_pushboolean(L, flag);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int CopyTo(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 3);
			Queue<string> queue = (Queue<string>)ToLua.CheckObject(L, 1, typeof(Queue<string>));
			string[] array = ToLua.CheckStringArray(L, 2);
			// arrayIndex is a zero-based C# index, not a Lua one-based position. Queue.CopyTo
			// throws if the items do not fit from that index: three items copied into a length-4
			// array at index 2 raise ArgumentException.
			int arrayIndex = (int)LuaDLL.luaL_checknumber(L, 3);
			queue.CopyTo(array, arrayIndex);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Dequeue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Queue<string> queue = (Queue<string>)ToLua.CheckObject(L, 1, typeof(Queue<string>));
			// Dequeue removes and returns the head item. On an empty queue it throws
			// InvalidOperationException, which the catch converts.
			string o = queue.Dequeue();
			LuaDLL.lua_pushstring(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Peek(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Queue<string> queue = (Queue<string>)ToLua.CheckObject(L, 1, typeof(Queue<string>));
			// Peek returns the head item without removing it, and it throws on an empty queue just
			// as Dequeue does.
			string o = queue.Peek();
			LuaDLL.lua_pushstring(L, o);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int Enqueue(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 2);
			Queue<string> queue = (Queue<string>)ToLua.CheckObject(L, 1, typeof(Queue<string>));
			string item = ToLua.CheckString(L, 2);
			queue.Enqueue(item);
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int ToArray(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Queue<string> queue = (Queue<string>)ToLua.CheckObject(L, 1, typeof(Queue<string>));
			// ToArray copies the items in dequeue order, head first, and leaves the queue
			// unchanged.
			string[] array = queue.ToArray();
			ToLua.Push(L, array);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int TrimExcess(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Queue<string> queue = (Queue<string>)ToLua.CheckObject(L, 1, typeof(Queue<string>));
			queue.TrimExcess();
			result = 0;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int GetEnumerator(IntPtr L)
	{
		int result;
		try
		{
			ToLua.CheckArgsCount(L, 1);
			Queue<string> queue = (Queue<string>)ToLua.CheckObject(L, 1, typeof(Queue<string>));
			// The struct enumerator is boxed to IEnumerator before it is pushed. Changing the
			// queue during iteration makes a later MoveNext throw InvalidOperationException.
			Queue<string>.Enumerator enumerator = queue.GetEnumerator();
			ToLua.Push(L, (IEnumerator)enumerator);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (string)null);
		}
		return result;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	private static int get_Count(IntPtr L)
	{
		int result;
		object obj = null;
		try
		{
			// get_Count uses ToObject rather than CheckObject, so a nil self reaches the cast as
			// null and the catch reports "attempt to index Count on a nil value".
			obj = ToLua.ToObject(L, 1);
			Queue<string> queue = (Queue<string>)obj;
			int count = queue.Count;
			LuaDLL.lua_pushinteger(L, count);
			result = 1;
		}
		catch (Exception e)
		{
			result = LuaDLL.toluaL_exception(L, e, (obj == null) ? "attempt to index Count on a nil value" : e.Message);
		}
		return result;
	}
}
