/*
 * Exposes the RenderTextureFormat enum to Lua: each named member gets a getter that pushes that
 * constant, and IntToEnum turns a Lua number into the enum. Registration opens with BeginEnum and
 * closes with EndEnum, with every RegVar and RegFunction call between them. The getters take no
 * arguments and do nothing that can fail, so unlike the class wrappers they have no try/catch.
 */
using System;
using LuaInterface;

public class UnityEngine_RenderTextureFormatWrap
{
	public static void Register(LuaState L)
	{
		L.BeginEnum(typeof(UnityEngine.RenderTextureFormat));
		// Each member is registered with a getter and a null setter, so no setter is supplied for
		// any constant.
		L.RegVar("ARGB32", get_ARGB32, null);
		L.RegVar("Depth", get_Depth, null);
		L.RegVar("ARGBHalf", get_ARGBHalf, null);
		L.RegVar("Shadowmap", get_Shadowmap, null);
		L.RegVar("RGB565", get_RGB565, null);
		L.RegVar("ARGB4444", get_ARGB4444, null);
		L.RegVar("ARGB1555", get_ARGB1555, null);
		L.RegVar("Default", get_Default, null);
		L.RegVar("ARGB2101010", get_ARGB2101010, null);
		L.RegVar("DefaultHDR", get_DefaultHDR, null);
		L.RegVar("ARGBFloat", get_ARGBFloat, null);
		L.RegVar("RGFloat", get_RGFloat, null);
		L.RegVar("RGHalf", get_RGHalf, null);
		L.RegVar("RFloat", get_RFloat, null);
		L.RegVar("RHalf", get_RHalf, null);
		L.RegVar("R8", get_R8, null);
		// IntToEnum handles values that Lua holds only as plain numbers.
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ARGB32(IntPtr L)
	{
		// Returning 1 tells Lua that one value, the pushed constant, is the result; every getter
		// below follows this pattern.
		ToLua.Push(L, UnityEngine.RenderTextureFormat.ARGB32);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Depth(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.Depth);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ARGBHalf(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.ARGBHalf);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Shadowmap(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.Shadowmap);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RGB565(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.RGB565);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ARGB4444(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.ARGB4444);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ARGB1555(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.ARGB1555);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_Default(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.Default);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ARGB2101010(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.ARGB2101010);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_DefaultHDR(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.DefaultHDR);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_ARGBFloat(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.ARGBFloat);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RGFloat(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.RGFloat);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RGHalf(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.RGHalf);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RFloat(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.RFloat);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_RHalf(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.RHalf);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int get_R8(IntPtr L)
	{
		ToLua.Push(L, UnityEngine.RenderTextureFormat.R8);
		return 1;
	}

	[MonoPInvokeCallbackAttribute(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// lua_tonumber gives 0 when argument 1 is not a number or numeric string, so bad input
		// becomes value 0; the cast to int truncates toward zero, so 3.9 becomes 3.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// The enum cast does no range check: a number such as 99 still yields a
		// RenderTextureFormat holding 99 even if no member has that value.
		UnityEngine.RenderTextureFormat o = (UnityEngine.RenderTextureFormat)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
