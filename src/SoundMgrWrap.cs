/// <summary>
/// Binds the SoundMgr MonoBehaviour into Lua through tolua, with Register mapping script-visible
/// names to the static callbacks here. Fixed-signature callbacks check for an exact argument count
/// and the receiver's type before calling through. Play, PlayBackSound and PlayLoop instead choose
/// among C# overloads by counting stack slots and testing their types in a fixed order. Four volume
/// and on/off properties each get a getter and a setter that report a nil receiver with a readable
/// message, while Instance is read-only. Any C# exception is caught and raised as a Lua error.
/// </summary>
public class SoundMgrWrap
{
	public static void Register(LuaInterface.LuaState L)
	{
		// Everything registered between BeginClass and EndClass goes into the SoundMgr table. Its
		// base is MonoBehaviour, so inherited members resolve through that binding.
		L.BeginClass(typeof(SoundMgr), typeof(UnityEngine.MonoBehaviour));
		L.RegFunction("SetPlay", SetPlay);
		L.RegFunction("Play", Play);
		L.RegFunction("PlayBackSound", PlayBackSound);
		L.RegFunction("StopBackSound", StopBackSound);
		L.RegFunction("PlayLoop", PlayLoop);
		L.RegFunction("GetBackSoundLength", GetBackSoundLength);
		L.RegFunction("IsPlayBackSound", IsPlayBackSound);
		L.RegFunction("StopLoop", StopLoop);
		L.RegFunction("__eq", op_Equality);
		L.RegFunction("__tostring", LuaInterface.ToLua.op_ToString);
		// Instance gets no setter, but the four sound properties below are registered with both a
		// getter and a setter.
		L.RegVar("Instance", get_Instance, null);
		L.RegVar("MusicSoundValue", get_MusicSoundValue, set_MusicSoundValue);
		L.RegVar("EffectSoundValue", get_EffectSoundValue, set_EffectSoundValue);
		L.RegVar("IsOpenMusicSound", get_IsOpenMusicSound, set_IsOpenMusicSound);
		L.RegVar("IsOpenEffectSound", get_IsOpenEffectSound, set_IsOpenEffectSound);
		L.EndClass();
	}

	/// <summary>
	/// SetPlay requires exactly the receiver and one boolean. luaL_checkboolean reads slot 2,
	/// unlike the overload branches elsewhere, which use lua_toboolean only after CheckTypes has
	/// matched the slot.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int SetPlay(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SoundMgr obj = (SoundMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundMgr));
			System.Boolean arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.SetPlay(arg0);
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	/// <summary>
	/// lua_gettop counts every stack slot including the receiver, so count is one more than the
	/// number of C# parameters: obj:Play("a", 1.5) gives 3. The branches are tried in order and the
	/// first whose count and types both match runs. When a call fits two signatures of the same
	/// length, the earlier one wins.
	/// </summary>
	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int Play(System.IntPtr L)
	{
		try
		{
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			// CheckTypes starts at slot 1, so every branch also confirms that the receiver is a
			// SoundMgr. That check is why the branch reads it with plain ToObject.
			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				obj.Play(arg0);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(float)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				// lua_tonumber yields a double that is narrowed to float, so a value such as 0.1
				// arrives as the nearest single-precision number.
				System.Single arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.Play(arg0, arg1);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(string)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				obj.Play(arg0, arg1);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(float), typeof(float)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				System.Single arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				obj.Play(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(string), typeof(bool)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				// CheckTypes has already matched slot 4 to bool, so lua_toboolean only reads it.
				System.Boolean arg2 = LuaInterface.LuaDLL.lua_toboolean(L, 4);
				obj.Play(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(string), typeof(float)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				obj.Play(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(string), typeof(float), typeof(bool)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				System.Boolean arg3 = LuaInterface.LuaDLL.lua_toboolean(L, 5);
				obj.Play(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(string), typeof(float), typeof(float)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				System.Single arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				obj.Play(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 6 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(string), typeof(float), typeof(float), typeof(bool)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				System.Single arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				System.Boolean arg4 = LuaInterface.LuaDLL.lua_toboolean(L, 6);
				obj.Play(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				// This is reached when no branch matched, for example obj:Play() with count 1, and
				// it raises a Lua error naming SoundMgr.Play.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SoundMgr.Play");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayBackSound(System.IntPtr L)
	{
		try
		{
			// PlayBackSound has one shape for each count from 2 to 4. There is no two-string form,
			// so a call with two arguments succeeds only when the second argument passes the float
			// check.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 2 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				obj.PlayBackSound(arg0);
				return 0;
			}
			else if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(float)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				System.Single arg1 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 3);
				obj.PlayBackSound(arg0, arg1);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(string), typeof(string), typeof(float)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				System.String arg0 = LuaInterface.ToLua.ToString(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				obj.PlayBackSound(arg0, arg1, arg2);
				return 0;
			}
			else
			{
				// Any other count or type mix, such as obj:PlayBackSound() alone, ends here with a
				// Lua error.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SoundMgr.PlayBackSound");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StopBackSound(System.IntPtr L)
	{
		try
		{
			// Only the receiver is accepted; passing anything extra fails the exact count check.
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SoundMgr obj = (SoundMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundMgr));
			obj.StopBackSound();
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int PlayLoop(System.IntPtr L)
	{
		try
		{
			// Slot 2 must be a GameObject in every PlayLoop shape, and the shapes cover counts 3
			// to 6.
			int count = LuaInterface.LuaDLL.lua_gettop(L);

			if (count == 3 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(UnityEngine.GameObject), typeof(string)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				obj.PlayLoop(arg0, arg1);
				return 0;
			}
			else if (count == 4 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(UnityEngine.GameObject), typeof(string), typeof(string)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				System.String arg2 = LuaInterface.ToLua.ToString(L, 4);
				obj.PlayLoop(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(UnityEngine.GameObject), typeof(string), typeof(string), typeof(float)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				System.String arg2 = LuaInterface.ToLua.ToString(L, 4);
				System.Single arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				obj.PlayLoop(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 5 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(UnityEngine.GameObject), typeof(string), typeof(float), typeof(float)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				System.Single arg2 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 4);
				System.Single arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				obj.PlayLoop(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 6 && LuaInterface.TypeChecker.CheckTypes(L, 1, typeof(SoundMgr), typeof(UnityEngine.GameObject), typeof(string), typeof(string), typeof(float), typeof(float)))
			{
				SoundMgr obj = (SoundMgr)LuaInterface.ToLua.ToObject(L, 1);
				UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.ToObject(L, 2);
				System.String arg1 = LuaInterface.ToLua.ToString(L, 3);
				System.String arg2 = LuaInterface.ToLua.ToString(L, 4);
				System.Single arg3 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 5);
				System.Single arg4 = (float)LuaInterface.LuaDLL.lua_tonumber(L, 6);
				obj.PlayLoop(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else
			{
				// This is reached when no shape matched, for example a call with nil where the
				// GameObject should be.
				return LuaInterface.LuaDLL.luaL_throw(L, "invalid arguments to method: SoundMgr.PlayLoop");
			}
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int GetBackSoundLength(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SoundMgr obj = (SoundMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundMgr));
			// The float result is pushed as a Lua number, and returning 1 hands it to the caller.
			System.Single o = obj.GetBackSoundLength();
			LuaInterface.LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int IsPlayBackSound(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 1);
			SoundMgr obj = (SoundMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundMgr));
			// An Int32 is pushed rather than a boolean, so Lua receives a number. In Lua 0 is
			// truthy, so callers must compare the value instead of testing it directly in an if.
			System.Int32 o = obj.IsPlayBackSound();
			LuaInterface.LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int StopLoop(System.IntPtr L)
	{
		try
		{
			LuaInterface.ToLua.CheckArgsCount(L, 2);
			SoundMgr obj = (SoundMgr)LuaInterface.ToLua.CheckObject(L, 1, typeof(SoundMgr));
			// CheckUnityObject requires slot 2 to hold a GameObject before StopLoop is called.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)LuaInterface.ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			obj.StopLoop(arg0);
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
			// With ToObject there is no type check, so a non-UnityEngine.Object operand fails the
			// cast and becomes a Lua error through the catch.
			UnityEngine.Object obj = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 1);
			UnityEngine.Object arg0 = (UnityEngine.Object)LuaInterface.ToLua.ToObject(L, 2);
			// Unity's overloaded == also treats a destroyed object as equal to null.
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
	static int get_Instance(System.IntPtr L)
	{
		try
		{
			// The static Instance is pushed without reading any stack arguments.
			LuaInterface.ToLua.Push(L, SoundMgr.Instance);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_MusicSoundValue(System.IntPtr L)
	{
		// o sits outside the try so the catch can tell a nil receiver apart. A nil slot 1 casts to
		// null, reading the property throws, and the error says "attempt to index" instead of
		// giving the raw exception text. The other three getters and all four setters follow the
		// same pattern.
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundMgr obj = (SoundMgr)o;
			// The float volume is pushed as a Lua number.
			float ret = obj.MusicSoundValue;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MusicSoundValue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_EffectSoundValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundMgr obj = (SoundMgr)o;
			// This reads the effect volume the same way as MusicSoundValue above and pushes it as
			// a number.
			float ret = obj.EffectSoundValue;
			LuaInterface.LuaDLL.lua_pushnumber(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EffectSoundValue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsOpenMusicSound(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundMgr obj = (SoundMgr)o;
			// The flag is pushed as a Lua boolean, so scripts can test it directly.
			bool ret = obj.IsOpenMusicSound;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsOpenMusicSound on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int get_IsOpenEffectSound(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundMgr obj = (SoundMgr)o;
			// This reads the effect on/off flag and pushes it as a Lua boolean.
			bool ret = obj.IsOpenEffectSound;
			LuaInterface.LuaDLL.lua_pushboolean(L, ret);
			return 1;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsOpenEffectSound on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_MusicSoundValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundMgr obj = (SoundMgr)o;
			// luaL_checknumber raises a Lua argument error for a non-number. The wrapper applies
			// no range limit, so 1.5 or -1 reaches the property, narrowed to float.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.MusicSoundValue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index MusicSoundValue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_EffectSoundValue(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundMgr obj = (SoundMgr)o;
			// This is the same conversion as set_MusicSoundValue, applied to the effect volume
			// with no range limit.
			float arg0 = (float)LuaInterface.LuaDLL.luaL_checknumber(L, 2);
			obj.EffectSoundValue = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index EffectSoundValue on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsOpenMusicSound(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundMgr obj = (SoundMgr)o;
			// luaL_checkboolean reads slot 2 as the new on/off state for music.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.IsOpenMusicSound = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsOpenMusicSound on a nil value" : e.Message);
		}
	}

	[LuaInterface.MonoPInvokeCallbackAttribute(typeof(LuaInterface.LuaCSFunction))]
	static int set_IsOpenEffectSound(System.IntPtr L)
	{
		object o = null;

		try
		{
			o = LuaInterface.ToLua.ToObject(L, 1);
			SoundMgr obj = (SoundMgr)o;
			// This reads slot 2 as a boolean in the same way and assigns it to the effect on/off
			// property.
			bool arg0 = LuaInterface.LuaDLL.luaL_checkboolean(L, 2);
			obj.IsOpenEffectSound = arg0;
			return 0;
		}
		catch (System.Exception e)
		{
			return LuaInterface.LuaDLL.toluaL_exception(L, e, o == null ? "attempt to index IsOpenEffectSound on a nil value" : e.Message);
		}
	}
}
