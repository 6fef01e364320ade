// Stands in for ToLua's LuaDLL: the Lua 5.1 C API of Debian's LuaJIT by P/Invoke, plus ToLua's C# checks.
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace AOT { }
namespace UnityEngine.Profiling { }

namespace LuaInterface
{
    public enum LuaTypes { LUA_TNONE = -1, LUA_TNIL, LUA_TBOOLEAN, LUA_TLIGHTUSERDATA, LUA_TNUMBER, LUA_TSTRING, LUA_TTABLE, LUA_TFUNCTION, LUA_TUSERDATA, LUA_TTHREAD }
    public enum LuaGCOptions { LUA_GCSTOP, LUA_GCRESTART, LUA_GCCOLLECT, LUA_GCCOUNT, LUA_GCCOUNTB, LUA_GCSTEP }

    [StructLayout(LayoutKind.Sequential)]
    public unsafe struct Lua_Debug
    {
        public int eventcode;
        public IntPtr name, namewhat, what, source;
        public int currentline, nups, linedefined, lastlinedefined;
        public fixed byte short_src[60];
        public int i_ci;
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type type) { } }

    public class LuaException : Exception { public LuaException(string msg) : base(msg) { } }

    public static class LuaDLL
    {
        const string LIB = "libluajit-5.1.so.2";
        public const int LUA_REGISTRYINDEX = -10000, LUA_GLOBALSINDEX = -10002, LUA_MULTRET = -1;

        [DllImport(LIB)] public static extern IntPtr luaL_newstate();
        [DllImport(LIB)] public static extern void luaL_openlibs(IntPtr L);
        [DllImport(LIB)] public static extern void lua_close(IntPtr L);
        [DllImport(LIB)] public static extern int lua_gettop(IntPtr L);
        [DllImport(LIB)] public static extern void lua_settop(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_pushvalue(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_remove(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_checkstack(IntPtr L, int n);
        [DllImport(LIB)] public static extern LuaTypes lua_type(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_isnumber(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_isuserdata(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_rawequal(IntPtr L, int a, int b);
        [DllImport(LIB)] public static extern double lua_tonumber(IntPtr L, int idx);
        [DllImport(LIB, EntryPoint = "lua_toboolean")] static extern int toboolean(IntPtr L, int idx);
        [DllImport(LIB)] public static extern IntPtr lua_tolstring(IntPtr L, int idx, out IntPtr len);
        [DllImport(LIB)] public static extern IntPtr lua_objlen(IntPtr L, int idx);
        [DllImport(LIB)] public static extern IntPtr lua_touserdata(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_pushnil(IntPtr L);
        [DllImport(LIB)] public static extern void lua_pushnumber(IntPtr L, double n);
        [DllImport(LIB)] public static extern void lua_pushinteger(IntPtr L, long n);
        [DllImport(LIB)] public static extern void lua_pushlstring(IntPtr L, byte[] s, IntPtr len);
        [DllImport(LIB)] public static extern void lua_pushcclosure(IntPtr L, IntPtr fn, int n);
        [DllImport(LIB, EntryPoint = "lua_pushboolean")] static extern void pushboolean(IntPtr L, int b);
        [DllImport(LIB)] public static extern void lua_rawget(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_rawgeti(IntPtr L, int idx, int n);
        [DllImport(LIB)] public static extern void lua_rawset(IntPtr L, int idx);
        [DllImport(LIB)] public static extern void lua_rawseti(IntPtr L, int idx, int n);
        [DllImport(LIB)] public static extern void lua_getfield(IntPtr L, int idx, string k);
        [DllImport(LIB)] public static extern void lua_setfield(IntPtr L, int idx, string k);
        [DllImport(LIB)] public static extern void lua_createtable(IntPtr L, int narr, int nrec);
        [DllImport(LIB)] public static extern IntPtr lua_newuserdata(IntPtr L, IntPtr size);
        [DllImport(LIB)] public static extern int lua_setmetatable(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_next(IntPtr L, int idx);
        [DllImport(LIB)] public static extern int lua_pcall(IntPtr L, int nargs, int nresults, int errfunc);
        [DllImport(LIB)] public static extern int lua_gc(IntPtr L, LuaGCOptions what, int data);
        [DllImport(LIB)] public static extern int luaL_loadbuffer(IntPtr L, byte[] buff, IntPtr size, string name);
        [DllImport(LIB)] public static extern int luaL_ref(IntPtr L, int t);
        [DllImport(LIB)] public static extern void luaL_unref(IntPtr L, int t, int r);

        public static bool lua_toboolean(IntPtr L, int idx) => toboolean(L, idx) != 0;
        public static void lua_pushboolean(IntPtr L, bool b) => pushboolean(L, b ? 1 : 0);
        public static void lua_pop(IntPtr L, int n) => lua_settop(L, -n - 1);
        public static void lua_newtable(IntPtr L) => lua_createtable(L, 0, 0);
        /// <summary>
        /// Unlike Lua's lua_isnil macro, which is true only for nil, this also counts LUA_TNONE, an
        /// index past the top of the stack, as nil.
        /// </summary>
        public static bool lua_isnil(IntPtr L, int idx) => lua_type(L, idx) <= LuaTypes.LUA_TNIL;

        public static void lua_pushstring(IntPtr L, string s)
        {
            if (s == null) { lua_pushnil(L); return; }
            byte[] b = Encoding.UTF8.GetBytes(s);
            lua_pushlstring(L, b, (IntPtr)b.Length);
        }

        // The bytes of the string (or number) at idx, null for other values.
        public static byte[] tolua_tobytes(IntPtr L, int idx)
        {
            IntPtr len, p = lua_tolstring(L, idx, out len);
            if (p == IntPtr.Zero) return null;
            byte[] b = new byte[(int)len];
            Marshal.Copy(p, b, 0, b.Length);
            return b;
        }

        public static string lua_tostring(IntPtr L, int idx)
        {
            byte[] b = tolua_tobytes(L, idx);
            return b == null ? null : Encoding.UTF8.GetString(b);
        }

        // Checks throw LuaException; the wraps' catch turns it into a Lua error.
        public static double luaL_checknumber(IntPtr L, int n)
        {
            if (lua_isnumber(L, n) == 0) throw ArgError(L, n, "number");
            return lua_tonumber(L, n);
        }

        public static bool luaL_checkboolean(IntPtr L, int n)
        {
            if (lua_type(L, n) != LuaTypes.LUA_TBOOLEAN) throw ArgError(L, n, "boolean");
            return lua_toboolean(L, n);
        }

        // Both leave the error for the calling trampoline to raise in Lua; the caller returns the count.
        public static int luaL_throw(IntPtr L, string msg) => LuaState.Raise(L, msg);
        public static int toluaL_exception(IntPtr L, Exception e, string msg = null) => LuaState.Raise(L, msg ?? e.Message);

        internal static LuaException ArgError(IntPtr L, int n, string expected) =>
            new LuaException("bad argument #" + n + " (" + expected + " expected, got " + TypeName(L, n) + ")");

        internal static string TypeName(IntPtr L, int n)
        {
            LuaTypes t = lua_type(L, n);
            object o = t == LuaTypes.LUA_TUSERDATA ? ToLua.ToObject(L, n) : null;
            // The name is the enum member without its LUA_T prefix, so LUA_TNONE gives "none" and
            // a light userdata gives "lightuserdata", where Lua's messages say "no value" and
            // "userdata"; a userdata that ToLua.ToObject maps to an object shows that object's
            // full C# type name instead.
            return o != null ? o.GetType().FullName : t.ToString().Substring(5).ToLower();
        }
    }
}
