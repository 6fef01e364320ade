/*
 * Exposes the static helpers of LuaApi to Lua as one class table with object as its base, plus a
 * New constructor. Lua calls these with dot syntax, so no slot goes to a receiver and each
 * CheckArgsCount counts only real arguments. Each function reads its arguments from the stack,
 * calls the matching LuaApi member, pushes at most one result and returns that count. Overloaded
 * members are chosen by argument count and types, and every C# exception becomes a Lua error.
 */
using System;
using LuaInterface;

public class LuaApiWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(LuaApi), typeof(object));
		L.RegFunction("CreateUIEffect", CreateUIEffect);
		L.RegFunction("ScreenPointToUIPoint", ScreenPointToUIPoint);
		L.RegFunction("PositionToUGUIPoint", PositionToUGUIPoint);
		L.RegFunction("GetUGUIPoint", GetUGUIPoint);
		L.RegFunction("worldToUIPoint", worldToUIPoint);
		L.RegFunction("ScreenPointToWorldPoint", ScreenPointToWorldPoint);
		L.RegFunction("SetAlpha", SetAlpha);
		L.RegFunction("FormatContent", FormatContent);
		L.RegFunction("FlyTo", FlyTo);
		L.RegFunction("IsExistAnimaton", IsExistAnimaton);
		L.RegFunction("GetAnimNameList", GetAnimNameList);
		L.RegFunction("SetUITextValue", SetUITextValue);
		L.RegFunction("GetColorStr", GetColorStr);
		L.RegFunction("HttpRequest", HttpRequest);
		L.RegFunction("GetByteLength", GetByteLength);
		L.RegFunction("GetRandom", GetRandom);
		L.RegFunction("GetRandomFloat", GetRandomFloat);
		L.RegFunction("CreateGoldEffect", CreateGoldEffect);
		L.RegFunction("GetAngle", GetAngle);
		L.RegFunction("FindChild", FindChild);
		L.RegFunction("GetColorByString", GetColorByString);
		L.RegFunction("GetHitInfo", GetHitInfo);
		L.RegFunction("OpenFog", OpenFog);
		L.RegFunction("GetGpsPoint", GetGpsPoint);
		L.RegFunction("GetGpsDistance", GetGpsDistance);
		L.RegFunction("SetRadarChart", SetRadarChart);
		L.RegFunction("GetBundleIdentifier", GetBundleIdentifier);
		L.RegFunction("GetBarcode", GetBarcode);
		L.RegFunction("CaptureCamera", CaptureCamera);
		L.RegFunction("SavePrivateChatMsg", SavePrivateChatMsg);
		L.RegFunction("ReadPrivateChatMsg", ReadPrivateChatMsg);
		L.RegFunction("SaveFile", SaveFile);
		L.RegFunction("ReadFile", ReadFile);
		L.RegFunction("IsExistFile", IsExistFile);
		L.RegFunction("SetTweenPosition", SetTweenPosition);
		L.RegFunction("TweenBack", TweenBack);
		L.RegFunction("GetCylinderPosition", GetCylinderPosition);
		L.RegFunction("SetTweenDelay", SetTweenDelay);
		L.RegFunction("ScriptsEnabled", ScriptsEnabled);
		L.RegFunction("SetNewScaleForAdapt", SetNewScaleForAdapt);
		L.RegFunction("GetAngleY", GetAngleY);
		L.RegFunction("AddBoxCollider", AddBoxCollider);
		L.RegFunction("IsClickModel", IsClickModel);
		L.RegFunction("SaveToGallery", SaveToGallery);
		L.RegFunction("GetChannel", GetChannel);
		L.RegFunction("OpenWeb", OpenWeb);
		L.RegFunction("LookSmooth", LookSmooth);
		// New maps to _CreateLuaApi, which builds an instance only when called with no arguments.
		L.RegFunction("New", _CreateLuaApi);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.EndClass();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateUIEffect(IntPtr L)
	{
		try
		{
			// The overloads are told apart first by how many values Lua passed, which lua_gettop
			// reports.
			int count = LuaDLL.lua_gettop(L);

			// CheckTypes tests slots 1 to 3 against the three-parameter form before anything is
			// read, so the To readers below skip their own type checks.
			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(UnityEngine.Vector2), typeof(PanelLayer)))
			{
				string arg0 = ToLua.ToString(L, 1);
				UnityEngine.Vector2 arg1 = ToLua.ToVector2(L, 2);
				PanelLayer arg2 = (PanelLayer)ToLua.ToObject(L, 3);
				UIEffect o = LuaApi.CreateUIEffect(arg0, arg1, arg2);
				ToLua.PushObject(L, o);
				return 1;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(string), typeof(UnityEngine.Vector2), typeof(PanelLayer), typeof(bool)))
			{
				string arg0 = ToLua.ToString(L, 1);
				UnityEngine.Vector2 arg1 = ToLua.ToVector2(L, 2);
				PanelLayer arg2 = (PanelLayer)ToLua.ToObject(L, 3);
				// lua_toboolean is enough here, because CheckTypes has already confirmed that slot
				// 4 holds a boolean.
				bool arg3 = LuaDLL.lua_toboolean(L, 4);
				UIEffect o = LuaApi.CreateUIEffect(arg0, arg1, arg2, arg3);
				ToLua.PushObject(L, o);
				return 1;
			}
			else
			{
				// Any other count or type mix, such as two arguments, ends here with a Lua error
				// naming the method.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaApi.CreateUIEffect");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ScreenPointToUIPoint(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// CheckVector2 reads a Vector2 from slot 1 and raises a Lua error for any other value.
			UnityEngine.Vector2 arg0 = ToLua.CheckVector2(L, 1);
			UnityEngine.Vector2 o = LuaApi.ScreenPointToUIPoint(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int PositionToUGUIPoint(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Vector2 arg0 = ToLua.CheckVector2(L, 1);
			UnityEngine.Vector2 o = LuaApi.PositionToUGUIPoint(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetUGUIPoint(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// CheckUnityObject requires a RectTransform in slot 1, and the point follows in slot
			// 2.
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.RectTransform));
			UnityEngine.Vector2 arg1 = ToLua.CheckVector2(L, 2);
			UnityEngine.Vector2 o = LuaApi.GetUGUIPoint(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int worldToUIPoint(IntPtr L)
	{
		try
		{
			// This takes a RectTransform, a Camera and a world-space Vector3 in that order, and
			// returns a Vector2.
			ToLua.CheckArgsCount(L, 3);
			UnityEngine.RectTransform arg0 = (UnityEngine.RectTransform)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.RectTransform));
			UnityEngine.Camera arg1 = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Camera));
			UnityEngine.Vector3 arg2 = ToLua.CheckVector3(L, 3);
			UnityEngine.Vector2 o = LuaApi.worldToUIPoint(arg0, arg1, arg2);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ScreenPointToWorldPoint(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The camera comes first and the Vector3 second. The result is a Vector3, not a
			// Vector2.
			UnityEngine.Camera arg0 = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			UnityEngine.Vector3 arg1 = ToLua.CheckVector3(L, 2);
			UnityEngine.Vector3 o = LuaApi.ScreenPointToWorldPoint(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetAlpha(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.UI.Graphic arg0 = (UnityEngine.UI.Graphic)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.UI.Graphic));
			// The Lua number is narrowed from double to float before SetAlpha receives it.
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			LuaApi.SetAlpha(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FormatContent(IntPtr L)
	{
		try
		{
			// Every value after the format string is collected: count - 1 of them starting at slot
			// 2. FormatContent("{0}/{1}", 3, 5) has a count of 3 and passes an array of two; with
			// only the string, the array is empty.
			int count = LuaDLL.lua_gettop(L);
			string arg0 = ToLua.CheckString(L, 1);
			object[] arg1 = ToLua.CheckParamsObject<object>(L, 2, count - 1);
			string o = LuaApi.FormatContent(arg0, arg1);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FlyTo(IntPtr L)
	{
		try
		{
			// Exactly four values are required: a GameObject, two Vector3 points and a float.
			// There is no shorter form.
			ToLua.CheckArgsCount(L, 4);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.Vector3 arg1 = ToLua.CheckVector3(L, 2);
			UnityEngine.Vector3 arg2 = ToLua.CheckVector3(L, 3);
			float arg3 = (float)LuaDLL.luaL_checknumber(L, 4);
			LuaApi.FlyTo(arg0, arg1, arg2, arg3);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsExistAnimaton(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Animator arg0 = (UnityEngine.Animator)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Animator));
			string arg1 = ToLua.CheckString(L, 2);
			bool o = LuaApi.IsExistAnimaton(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAnimNameList(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Animator arg0 = (UnityEngine.Animator)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Animator));
			// The result is typed as object, so Push picks the Lua representation from its runtime
			// type.
			object o = LuaApi.GetAnimNameList(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetUITextValue(IntPtr L)
	{
		try
		{
			// SetUITextValue has four overloads of three to six parameters. Each branch below adds
			// one trailing argument to the one before.
			int count = LuaDLL.lua_gettop(L);

			if (count == 3 && TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.UI.Text), typeof(string), typeof(UnityEngine.Font)))
			{
				UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.ToObject(L, 1);
				string arg1 = ToLua.ToString(L, 2);
				UnityEngine.Font arg2 = (UnityEngine.Font)ToLua.ToObject(L, 3);
				LuaApi.SetUITextValue(arg0, arg1, arg2);
				return 0;
			}
			else if (count == 4 && TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.UI.Text), typeof(string), typeof(UnityEngine.Font), typeof(string)))
			{
				UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.ToObject(L, 1);
				string arg1 = ToLua.ToString(L, 2);
				UnityEngine.Font arg2 = (UnityEngine.Font)ToLua.ToObject(L, 3);
				string arg3 = ToLua.ToString(L, 4);
				LuaApi.SetUITextValue(arg0, arg1, arg2, arg3);
				return 0;
			}
			else if (count == 5 && TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.UI.Text), typeof(string), typeof(UnityEngine.Font), typeof(string), typeof(int)))
			{
				UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.ToObject(L, 1);
				string arg1 = ToLua.ToString(L, 2);
				UnityEngine.Font arg2 = (UnityEngine.Font)ToLua.ToObject(L, 3);
				string arg3 = ToLua.ToString(L, 4);
				// lua_tonumber gives a double and the cast truncates it toward zero, so 12.8
				// arrives as 12.
				int arg4 = (int)LuaDLL.lua_tonumber(L, 5);
				LuaApi.SetUITextValue(arg0, arg1, arg2, arg3, arg4);
				return 0;
			}
			else if (count == 6 && TypeChecker.CheckTypes(L, 1, typeof(UnityEngine.UI.Text), typeof(string), typeof(UnityEngine.Font), typeof(string), typeof(int), typeof(float)))
			{
				UnityEngine.UI.Text arg0 = (UnityEngine.UI.Text)ToLua.ToObject(L, 1);
				string arg1 = ToLua.ToString(L, 2);
				UnityEngine.Font arg2 = (UnityEngine.Font)ToLua.ToObject(L, 3);
				string arg3 = ToLua.ToString(L, 4);
				int arg4 = (int)LuaDLL.lua_tonumber(L, 5);
				// The sixth value is narrowed from double to float.
				float arg5 = (float)LuaDLL.lua_tonumber(L, 6);
				LuaApi.SetUITextValue(arg0, arg1, arg2, arg3, arg4, arg5);
				return 0;
			}
			else
			{
				// Fewer than three values, more than six, or wrongly typed values end here.
				return LuaDLL.luaL_throw(L, "invalid arguments to method: LuaApi.SetUITextValue");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetColorStr(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			string o = LuaApi.GetColorStr(arg0, arg1);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int HttpRequest(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			string arg0 = ToLua.CheckString(L, 1);
			// ToVarObject accepts any Lua value in slot 2 and converts it to a C# object. Slot 3
			// must be a Lua function, which is passed on as a LuaFunction.
			object arg1 = ToLua.ToVarObject(L, 2);
			LuaFunction arg2 = ToLua.CheckLuaFunction(L, 3);
			LuaApi.HttpRequest(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetByteLength(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			int o = LuaApi.GetByteLength(arg0);
			// The int length is pushed as a Lua integer.
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRandom(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both bounds are truncated to int before GetRandom sees them, so 1.9 and 5.2 become 1
			// and 5.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 1);
			int arg1 = (int)LuaDLL.luaL_checknumber(L, 2);
			int o = LuaApi.GetRandom(arg0, arg1);
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetRandomFloat(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both bounds are narrowed from double to float, and the float result goes back as a
			// Lua number.
			float arg0 = (float)LuaDLL.luaL_checknumber(L, 1);
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			float o = LuaApi.GetRandomFloat(arg0, arg1);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CreateGoldEffect(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			// This takes a GameObject and two Vector2 points and returns nothing to Lua.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			UnityEngine.Vector2 arg1 = ToLua.CheckVector2(L, 2);
			UnityEngine.Vector2 arg2 = ToLua.CheckVector2(L, 3);
			LuaApi.CreateGoldEffect(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAngle(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Vector2 arg0 = ToLua.CheckVector2(L, 1);
			UnityEngine.Vector2 arg1 = ToLua.CheckVector2(L, 2);
			// The angle between the two Vector2 values comes back as a float, pushed as a Lua
			// number.
			float o = LuaApi.GetAngle(arg0, arg1);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int FindChild(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			// The child name is a string in slot 2, and the Transform found is returned.
			string arg1 = ToLua.CheckString(L, 2);
			UnityEngine.Transform o = LuaApi.FindChild(arg0, arg1);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetColorByString(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			// Only the string in slot 1 is read, and the Color result is pushed back.
			UnityEngine.Color o = LuaApi.GetColorByString(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetHitInfo(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.Camera arg0 = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			// Only a Camera is passed, and the whole RaycastHit comes back as one value.
			UnityEngine.RaycastHit o = LuaApi.GetHitInfo(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OpenFog(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// luaL_checkboolean demands an actual boolean here, unlike the truthiness read
			// CreateUIEffect uses after its own type check.
			bool arg0 = LuaDLL.luaL_checkboolean(L, 1);
			LuaApi.OpenFog(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGpsPoint(IntPtr L)
	{
		try
		{
			// CheckArgsCount(L, 0) makes the call fail when any argument at all is passed.
			ToLua.CheckArgsCount(L, 0);
			UnityEngine.Vector2 o = LuaApi.GetGpsPoint();
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetGpsDistance(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Vector2 arg0 = ToLua.CheckVector2(L, 1);
			UnityEngine.Vector2 arg1 = ToLua.CheckVector2(L, 2);
			// Both points are read as Vector2 values, and the float distance is pushed as a Lua
			// number.
			float o = LuaApi.GetGpsDistance(arg0, arg1);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetRadarChart(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			// Slot 2 may hold any Lua value, passed on as a plain object.
			object arg1 = ToLua.ToVarObject(L, 2);
			LuaApi.SetRadarChart(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetBundleIdentifier(IntPtr L)
	{
		try
		{
			// Takes no arguments and returns the identifier string.
			ToLua.CheckArgsCount(L, 0);
			string o = LuaApi.GetBundleIdentifier();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetBarcode(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			// A string in slot 1 produces a Texture2D, which is pushed as the single result.
			UnityEngine.Texture2D o = LuaApi.GetBarcode(arg0);
			ToLua.Push(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int CaptureCamera(IntPtr L)
	{
		try
		{
			// Takes no arguments and returns a string.
			ToLua.CheckArgsCount(L, 0);
			string o = LuaApi.CaptureCamera();
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SavePrivateChatMsg(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Two strings are passed in order, and nothing is returned.
			string arg0 = ToLua.CheckString(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			LuaApi.SavePrivateChatMsg(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadPrivateChatMsg(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			// A single string goes in and the string result is pushed back.
			string o = LuaApi.ReadPrivateChatMsg(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SaveFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both arguments must be strings and are passed in order. The call returns nothing.
			string arg0 = ToLua.CheckString(L, 1);
			string arg1 = ToLua.CheckString(L, 2);
			LuaApi.SaveFile(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ReadFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			// The string read back is pushed with lua_pushstring.
			string o = LuaApi.ReadFile(arg0);
			LuaDLL.lua_pushstring(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsExistFile(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			string arg0 = ToLua.CheckString(L, 1);
			// The boolean result is pushed as a Lua boolean.
			bool o = LuaApi.IsExistFile(arg0);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTweenPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 3);
			// The TweenPosition comes first, followed by two Vector3 values in order.
			TweenPosition arg0 = (TweenPosition)ToLua.CheckUnityObject(L, 1, typeof(TweenPosition));
			UnityEngine.Vector3 arg1 = ToLua.CheckVector3(L, 2);
			UnityEngine.Vector3 arg2 = ToLua.CheckVector3(L, 3);
			LuaApi.SetTweenPosition(arg0, arg1, arg2);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int TweenBack(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			TweenPosition arg0 = (TweenPosition)ToLua.CheckUnityObject(L, 1, typeof(TweenPosition));
			// Slot 2 must be an actual boolean.
			bool arg1 = LuaDLL.luaL_checkboolean(L, 2);
			LuaApi.TweenBack(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetCylinderPosition(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.MeshRenderer arg0 = (UnityEngine.MeshRenderer)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.MeshRenderer));
			UnityEngine.Vector3 arg1 = ToLua.CheckVector3(L, 2);
			// A MeshRenderer and a Vector3 give a boolean answer.
			bool o = LuaApi.GetCylinderPosition(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetTweenDelay(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Any UITweener is accepted here, not just TweenPosition. The delay is narrowed to
			// float.
			UITweener arg0 = (UITweener)ToLua.CheckUnityObject(L, 1, typeof(UITweener));
			float arg1 = (float)LuaDLL.luaL_checknumber(L, 2);
			LuaApi.SetTweenDelay(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int ScriptsEnabled(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Any MonoBehaviour works as the target, and slot 2 must be a boolean.
			UnityEngine.MonoBehaviour arg0 = (UnityEngine.MonoBehaviour)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.MonoBehaviour));
			bool arg1 = LuaDLL.luaL_checkboolean(L, 2);
			LuaApi.ScriptsEnabled(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SetNewScaleForAdapt(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaApi.SetNewScaleForAdapt(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetAngleY(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			UnityEngine.Vector3 arg0 = ToLua.CheckVector3(L, 1);
			UnityEngine.Vector3 arg1 = ToLua.CheckVector3(L, 2);
			// The float from GetAngleY goes back as a Lua number.
			float o = LuaApi.GetAngleY(arg0, arg1);
			LuaDLL.lua_pushnumber(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int AddBoxCollider(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// Only a GameObject is passed, and nothing is returned.
			UnityEngine.GameObject arg0 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.GameObject));
			LuaApi.AddBoxCollider(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IsClickModel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// The Camera comes first, then the GameObject to test. The answer is a boolean.
			UnityEngine.Camera arg0 = (UnityEngine.Camera)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Camera));
			UnityEngine.GameObject arg1 = (UnityEngine.GameObject)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.GameObject));
			bool o = LuaApi.IsClickModel(arg0, arg1);
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int SaveToGallery(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			string arg0 = ToLua.CheckString(L, 1);
			// A Lua function in slot 2 is wrapped in a new Action<bool> through DelegateFactory.
			// Any other value must already be an Action<bool>, or CheckObject raises an error.
			System.Action<bool> arg1 = LuaDLL.lua_type(L, 2) == LuaTypes.LUA_TFUNCTION ? (System.Action<bool>)DelegateFactory.CreateDelegate(typeof(System.Action<bool>), ToLua.ToLuaFunction(L, 2)) : (System.Action<bool>)ToLua.CheckObject(L, 2, typeof(System.Action<bool>));
			LuaApi.SaveToGallery(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int GetChannel(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 0);
			// Takes no arguments, and the int result is pushed as a Lua integer.
			int o = LuaApi.GetChannel();
			LuaDLL.lua_pushinteger(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int OpenWeb(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			// A single string argument is passed on, and nothing comes back.
			string arg0 = ToLua.CheckString(L, 1);
			LuaApi.OpenWeb(arg0);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int LookSmooth(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 2);
			// Both arguments must be Transforms, and the first is passed before the second.
			UnityEngine.Transform arg0 = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 1, typeof(UnityEngine.Transform));
			UnityEngine.Transform arg1 = (UnityEngine.Transform)ToLua.CheckUnityObject(L, 2, typeof(UnityEngine.Transform));
			LuaApi.LookSmooth(arg0, arg1);
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int _CreateLuaApi(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a bare New() builds an object. Any argument leads to the error branch.
			if (count == 0)
			{
				LuaApi obj = new LuaApi();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: LuaApi.New");
			}
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}
}
