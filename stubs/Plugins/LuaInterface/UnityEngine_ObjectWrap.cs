// Stands in for ToLua's base-type wrap of UnityEngine.Object, which LuaState registers before LuaBinder runs.
using System;

namespace LuaInterface
{
	/// <summary>
	/// Binds only one-argument Instantiate, __eq and __tostring, unlike ToLua's wrap, which also
	/// binds Destroy, name and other members.
	/// </summary>
	public class UnityEngine_ObjectWrap
	{
		public static void Register(LuaState L)
		{
			L.BeginClass(typeof(UnityEngine.Object), typeof(object));
			L.RegFunction("Instantiate", Instantiate);
			L.RegFunction("__eq", op_Equality);
			L.RegFunction("__tostring", ToLua.op_ToString);
			L.EndClass();
		}

		[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
		static int Instantiate(IntPtr L)
		{
			try
			{
				ToLua.CheckArgsCount(L, 1);
				UnityEngine.Object arg0 = (UnityEngine.Object)ToLua.CheckObject(L, 1, typeof(UnityEngine.Object));
				UnityEngine.Object o = UnityEngine.Object.Instantiate(arg0);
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
	}
}
