/// <summary>
/// Exposes the SocketMgr MonoBehaviour to Lua through the tolua binding layer. Register fills a
/// class table whose entries point at the static callbacks below. Each callback reads its arguments
/// from the Lua stack, calls the matching SocketMgr member, and returns how many results it pushed.
/// Every callback catches any C# exception and turns it into a Lua error through toluaL_exception,
/// so failures surface in the calling script instead of crossing the native boundary. Register has
/// to run on a LuaState before scripts use SocketMgr, and the names given there are the ones Lua
/// code sees.
/// </summary>
public class SocketMgrWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// BeginClass opens the SocketMgr table with MonoBehaviour as its base, so inherited
		// members resolve through the base class binding. Every RegFunction and RegVar until
		// EndClass lands in this table.
		L.BeginClass(typeof(SocketMgr), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("Reconnect", Reconnect);
		L.RegFunction("Connect", Connect);
		L.RegFunction("Send", Send);
		L.RegFunction("GameQuit", GameQuit);
		L.RegFunction("Close", Close);
		L.RegFunction("IsNetConnect", IsNetConnect);
		L.RegFunction("RunThread", RunThread);
		L.RegFunction("AddRelateMsg", AddRelateMsg);
		// __eq and __tostring are metamethods, so Lua's == and tostring() on a SocketMgr are
		// routed to these handlers.
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		L.RegVar("SleepTime", get_SleepTime, set_SleepTime);
		// Passing null as the setter makes Instance read-only from Lua, while SleepTime above can
		// be read and assigned.
		L.RegVar("Instance", get_Instance, null);
		L.EndClass();
	}

	/// <summary>
	/// The attribute marks the method as a LuaCSFunction callable from native code. Each wrapper
	/// returns the number of values it leaves on the stack, which is 0 for members returning
	/// nothing. Reconnect takes only the receiver, so CheckArgsCount rejects obj:Reconnect(x).
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Reconnect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SocketMgr obj = (SocketMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SocketMgr));
			obj.Reconnect();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Connect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SocketMgr obj = (SocketMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SocketMgr));
			string arg0 = LuaInterface.ToLua.CheckString(L, 2);
			// The Lua number is cast to int, which drops the fraction, so 8080.9 is passed as
			// 8080.
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.Connect(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Send(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SocketMgr obj = (SocketMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SocketMgr));
			// The first argument is narrowed to Int16; an in-range value keeps only its whole
			// part, so 12.6 is sent as 12.
			System.Int16 arg0 = (short)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			string arg1 = LuaInterface.ToLua.CheckString(L, 3);
			obj.Send(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GameQuit(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SocketMgr obj = (SocketMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SocketMgr));
			obj.GameQuit();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Close(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SocketMgr obj = (SocketMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SocketMgr));
			obj.Close();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsNetConnect(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SocketMgr obj = (SocketMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SocketMgr));
			// The C# bool is pushed as a Lua boolean, and returning 1 tells Lua there is one
			// result.
			System.Boolean o = obj.IsNetConnect();
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int RunThread(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SocketMgr obj = (SocketMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SocketMgr));
			obj.RunThread();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int AddRelateMsg(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 3);
			SocketMgr obj = (SocketMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SocketMgr));
			// Both numbers are truncated to int the same way, so 3.9 and 7.2 arrive as 3 and 7.
			System.Int32 arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			System.Int32 arg1 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 3);
			obj.AddRelateMsg(arg0, arg1);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int op_Equality(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			// ToObject does no type check, so an operand that is not a UnityEngine.Object fails
			// the cast, and the catch reports it as a Lua error.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// This uses UnityEngine.Object's overloaded ==, which also treats a destroyed object
			// as equal to null.
			bool o = obj == arg0;
			LuaInterface.LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_SleepTime(System.IntPtr L)
	{
		// o is declared outside the try so the catch can detect a nil receiver. If slot 1 held
		// nil, the cast yields null and reading SleepTime throws, and the message becomes the
		// index-on-nil text.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SocketMgr obj = (SocketMgr)o;
			int ret = obj.SleepTime;
			LuaInterface.LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SleepTime on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// The static Instance is read directly and the stack contents are ignored, so Lua can
			// use SocketMgr.Instance without a receiver.
			LuaInterface.ToLua.Push(L, SocketMgr.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_SleepTime(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SocketMgr obj = (SocketMgr)o;
			// luaL_checknumber raises a Lua argument error when slot 2 is not a number. Otherwise
			// the value is truncated to int before assignment.
			int arg0 = (int)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.SleepTime = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index SleepTime on a nil value" : e.Message);
		}
	}
}
