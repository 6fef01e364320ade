/*
 * Declares Lua flag constants and delegate types for debug hooks and for C# functions taking a Lua
 * state pointer.
 */
using System;
using UnityEngine.Profiling;
using AOT;

namespace LuaInterface
{
    public static class ToLuaFlags
    {
        public const int USE_INT64 = 2;
        public const int INDEX_ERROR = 1;
    }

    public delegate void LuaHook(IntPtr L, ref Lua_Debug ar);
    public delegate int LuaCSFunction(IntPtr luaState);
}
