// Stands in for ToLua's ToLua, TypeChecker, LuaMisc and Debugger: values between Lua's stack and C#.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using static LuaInterface.LuaDLL;

namespace LuaInterface
{
    // Numbers are Lua numbers (read back as double); Vector2/3/4 and Quaternion are tables {x,y,z,w},
    // Color {r,g,b,a}; RaycastHit {collider,point,normal,distance}; arrays are tables from 1; LuaByteBuffer a Lua string; other objects (enums,
    // Rect, delegates, Type...) userdata. Check* throw LuaException naming the expected type.
    public static class ToLua
    {
        public static void Push(IntPtr L, object o)
        {
            switch (o)
            {
                case null: lua_pushnil(L); return;
                case string s: lua_pushstring(L, s); return;
                case bool b: lua_pushboolean(L, b); return;
                case LuaBaseRef r: r.Push(L); return;
                case LuaByteBuffer bb: byte[] d = bb.buffer ?? new byte[0]; lua_pushlstring(L, d, (IntPtr)d.Length); return;
                // The stub pushes plain tables with no metatable. ToLua pushes these as instances
                // of its Lua Vector2, Vector3, Vector4, Quaternion and Color classes, so methods
                // and operators such as v:Normalize() or v1 + v2 that work under ToLua fail here.
                case Vector2 v: PushFields(L, "xy", v.x, v.y); return;
                case Vector3 v: PushFields(L, "xyz", v.x, v.y, v.z); return;
                case Vector4 v: PushFields(L, "xyzw", v.x, v.y, v.z, v.w); return;
                case Quaternion q: PushFields(L, "xyzw", q.x, q.y, q.z, q.w); return;
                case Color c: PushFields(L, "rgba", c.r, c.g, c.b, c.a); return;
                case char ch: lua_pushnumber(L, ch); return;
                case RaycastHit h:
                    lua_createtable(L, 0, 4);
                    foreach (var (k, v) in new (string, object)[] { ("collider", h.collider), ("point", h.point), ("normal", h.normal), ("distance", h.distance) })
                    { lua_pushstring(L, k); Push(L, v); lua_rawset(L, -3); }
                    return;
                case UnityEngine.Object u when u == null: lua_pushnil(L); return;
                case Array a:
                    lua_createtable(L, a.Length, 0);
                    for (int i = 0; i < a.Length; i++) { Push(L, a.GetValue(i)); lua_rawseti(L, -2, i + 1); }
                    return;
            }
            // Every integer type, long and ulong included, goes to Lua as a double, unlike ToLua,
            // which pushes long and ulong as its int64 and uint64 userdata. For example,
            // 9007199254740993L arrives in Lua as 9007199254740992.
            if (IsNumber(o.GetType())) lua_pushnumber(L, Convert.ToDouble(o, CultureInfo.InvariantCulture));
            else PushObject(L, o);
        }

        static void PushFields(IntPtr L, string keys, params float[] v)
        {
            lua_createtable(L, 0, keys.Length);
            for (int i = 0; i < keys.Length; i++) { lua_pushstring(L, keys.Substring(i, 1)); lua_pushnumber(L, v[i]); lua_rawset(L, -3); }
        }

        // As userdata, whatever its type.
        public static void PushObject(IntPtr L, object o)
        {
            if (o == null) lua_pushnil(L); else LuaState.Get(L).PushObject(L, o);
        }

        // The C# object of a userdata, else null.
        public static object ToObject(IntPtr L, int pos) => LuaState.ToObject(L, pos);

        // Any Lua value: number -> double, string, bool, LuaTable, LuaFunction, userdata -> its object.
        public static object ToVarObject(IntPtr L, int pos)
        {
            switch (lua_type(L, pos))
            {
                case LuaTypes.LUA_TNUMBER: return lua_tonumber(L, pos);
                case LuaTypes.LUA_TSTRING: return lua_tostring(L, pos);
                case LuaTypes.LUA_TBOOLEAN: return lua_toboolean(L, pos);
                case LuaTypes.LUA_TTABLE: return new LuaTable(Ref(L, pos), LuaState.Get(L));
                case LuaTypes.LUA_TFUNCTION: return new LuaFunction(Ref(L, pos), LuaState.Get(L));
                case LuaTypes.LUA_TUSERDATA: return LuaState.ToObject(L, pos);
                case LuaTypes.LUA_TLIGHTUSERDATA: return lua_touserdata(L, pos);
            }
            return null;
        }

        static int Ref(IntPtr L, int pos)
        {
            lua_pushvalue(L, pos);
            return luaL_ref(L, LUA_REGISTRYINDEX);
        }

        public static string ToString(IntPtr L, int pos)
        {
            LuaTypes t = lua_type(L, pos);
            return t == LuaTypes.LUA_TSTRING || t == LuaTypes.LUA_TNUMBER ? lua_tostring(L, pos) : null;
        }

        public static string CheckString(IntPtr L, int pos)
        {
            LuaTypes t = lua_type(L, pos);
            if (t <= LuaTypes.LUA_TNIL) return null;
            if (t == LuaTypes.LUA_TSTRING || t == LuaTypes.LUA_TNUMBER) return lua_tostring(L, pos);
            throw ArgError(L, pos, "string");
        }

        public static LuaFunction ToLuaFunction(IntPtr L, int pos) => lua_type(L, pos) == LuaTypes.LUA_TFUNCTION ? (LuaFunction)ToVarObject(L, pos) : null;
        public static LuaTable ToLuaTable(IntPtr L, int pos) => lua_type(L, pos) == LuaTypes.LUA_TTABLE ? (LuaTable)ToVarObject(L, pos) : null;
        public static LuaFunction CheckLuaFunction(IntPtr L, int pos) => (LuaFunction)CheckObject(L, pos, typeof(LuaFunction));
        public static LuaTable CheckLuaTable(IntPtr L, int pos) => (LuaTable)CheckObject(L, pos, typeof(LuaTable));
        public static string[] CheckStringArray(IntPtr L, int pos) => (string[])CheckObject(L, pos, typeof(string[]));
        public static byte[] CheckByteBuffer(IntPtr L, int pos) => (byte[])CheckObject(L, pos, typeof(byte[]));
        public static Type CheckMonoType(IntPtr L, int pos) => (Type)CheckObject(L, pos, typeof(Type));
        public static object CheckUnityObject(IntPtr L, int pos, Type t) => CheckObject(L, pos, t);
        public static T CheckObject<T>(IntPtr L, int pos) => (T)CheckObject(L, pos, typeof(T));
        public static Vector2 ToVector2(IntPtr L, int pos) => (Vector2)ToStruct(L, pos, typeof(Vector2));
        public static Vector3 ToVector3(IntPtr L, int pos) => (Vector3)ToStruct(L, pos, typeof(Vector3));
        public static Vector4 ToVector4(IntPtr L, int pos) => (Vector4)ToStruct(L, pos, typeof(Vector4));
        public static Quaternion ToQuaternion(IntPtr L, int pos) => (Quaternion)ToStruct(L, pos, typeof(Quaternion));
        public static Color ToColor(IntPtr L, int pos) => (Color)ToStruct(L, pos, typeof(Color));
        public static Vector2 CheckVector2(IntPtr L, int pos) => (Vector2)CheckObject(L, pos, typeof(Vector2));
        public static Vector3 CheckVector3(IntPtr L, int pos) => (Vector3)CheckObject(L, pos, typeof(Vector3));
        public static Vector4 CheckVector4(IntPtr L, int pos) => (Vector4)CheckObject(L, pos, typeof(Vector4));
        public static Quaternion CheckQuaternion(IntPtr L, int pos) => (Quaternion)CheckObject(L, pos, typeof(Quaternion));
        public static Color CheckColor(IntPtr L, int pos) => (Color)CheckObject(L, pos, typeof(Color));

        // Slots pos .. pos+count-1 as a T[] (for params arguments).
        public static T[] CheckParamsObject<T>(IntPtr L, int pos, int count)
        {
            T[] r = new T[Math.Max(count, 0)];
            for (int i = 0; i < r.Length; i++) r[i] = (T)CheckObject(L, pos + i, typeof(T));
            return r;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int n = lua_gettop(L);
            if (n != count) throw new LuaException("no overload for method takes '" + n + "' arguments");
        }

        // The value at pos as t: nil for reference types, numbers for numeric and enum types, tables
        // for LuaTable, vectors and arrays, functions for LuaFunction, userdata holding a t.
        public static object CheckObject(IntPtr L, int pos, Type t)
        {
            if (pos < 0 && pos > LUA_REGISTRYINDEX) pos = lua_gettop(L) + pos + 1;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            LuaTypes lt = lua_type(L, pos);
            if (lt == LuaTypes.LUA_TNUMBER)
            {
                double d = lua_tonumber(L, pos);
                if (u.IsEnum) return Enum.ToObject(u, (long)d);
                if (u == typeof(char)) return (char)d;
                if (IsNumber(u)) return Convert.ChangeType(u == typeof(float) || u == typeof(double) || u == typeof(decimal) ? d : Math.Truncate(d), u, CultureInfo.InvariantCulture);
                if (t == typeof(string)) return lua_tostring(L, pos);
            }
            else if (lt == LuaTypes.LUA_TSTRING && t == typeof(byte[])) return tolua_tobytes(L, pos);
            else if (lt == LuaTypes.LUA_TSTRING && t == typeof(LuaByteBuffer)) return new LuaByteBuffer(tolua_tobytes(L, pos));
            else if (lt == LuaTypes.LUA_TTABLE && IsStruct(u)) return ToStruct(L, pos, u);
            else if (lt == LuaTypes.LUA_TTABLE && t.IsArray)
            {
                Array a = Array.CreateInstance(t.GetElementType(), (int)lua_objlen(L, pos));
                for (int i = 0; i < a.Length; i++) { lua_rawgeti(L, pos, i + 1); a.SetValue(CheckObject(L, -1, t.GetElementType()), i); lua_pop(L, 1); }
                return a;
            }
            if (lt == LuaTypes.LUA_TTABLE || lt == LuaTypes.LUA_TFUNCTION)
            {
                if (t.IsAssignableFrom(lt == LuaTypes.LUA_TTABLE ? typeof(LuaTable) : typeof(LuaFunction))) return ToVarObject(L, pos);
            }
            else
            {
                object o = ToVarObject(L, pos);
                if (o == null ? !t.IsValueType || u != t : t.IsInstanceOfType(o)) return o;
            }
            throw ArgError(L, pos, t.FullName);
        }

        static object ToStruct(IntPtr L, int pos, Type t)
        {
            if (pos < 0 && pos > LUA_REGISTRYINDEX) pos = lua_gettop(L) + pos + 1;
            object o = LuaState.ToObject(L, pos);
            if (t.IsInstanceOfType(o)) return o;
            if (lua_type(L, pos) != LuaTypes.LUA_TTABLE) return Activator.CreateInstance(t);
            string keys = t == typeof(Color) ? "rgba" : "xyzw";
            float[] f = new float[4];
            for (int i = 0; i < 4; i++)
            {
                lua_pushstring(L, keys.Substring(i, 1));
                lua_rawget(L, pos);
                f[i] = i == 3 && t == typeof(Color) && lua_isnil(L, -1) ? 1 : (float)lua_tonumber(L, -1);
                lua_pop(L, 1);
            }
            if (t == typeof(Vector2)) return new Vector2(f[0], f[1]);
            if (t == typeof(Vector3)) return new Vector3(f[0], f[1], f[2]);
            if (t == typeof(Vector4)) return new Vector4(f[0], f[1], f[2], f[3]);
            if (t == typeof(Quaternion)) return new Quaternion(f[0], f[1], f[2], f[3]);
            return new Color(f[0], f[1], f[2], f[3]);
        }

        internal static bool IsStruct(Type t) => t == typeof(Vector2) || t == typeof(Vector3) || t == typeof(Vector4) || t == typeof(Quaternion) || t == typeof(Color);
        internal static bool IsNumber(Type t) => t.IsPrimitive && t != typeof(bool) && t != typeof(IntPtr) && t != typeof(UIntPtr) || t == typeof(decimal);

        [MonoPInvokeCallback(typeof(LuaCSFunction))]
        public static int op_ToString(IntPtr L)
        {
            object o = ToObject(L, 1);
            lua_pushstring(L, o == null ? "null" : o.ToString());
            return 1;
        }
    }

    public static class TypeChecker
    {
        public static bool CheckTypes(IntPtr L, int begin, params Type[] types)
        {
            for (int i = 0; i < types.Length; i++) if (!CheckType(L, types[i], begin + i)) return false;
            return true;
        }

        public static bool CheckParamsType(IntPtr L, Type t, int begin, int count)
        {
            for (int i = 0; i < count; i++) if (!CheckType(L, t, begin + i)) return false;
            return true;
        }

        // Whether the value at pos is accepted as t (numbers are not strings, nor enums).
        public static bool CheckType(IntPtr L, Type t, int pos)
        {
            if (t == typeof(object)) return true;
            Type u = Nullable.GetUnderlyingType(t) ?? t;
            switch (lua_type(L, pos))
            {
                case LuaTypes.LUA_TNONE: case LuaTypes.LUA_TNIL: return !t.IsValueType || u != t;
                case LuaTypes.LUA_TNUMBER: return ToLua.IsNumber(u);
                case LuaTypes.LUA_TSTRING: return t == typeof(string) || t == typeof(byte[]) || t == typeof(LuaByteBuffer);
                case LuaTypes.LUA_TBOOLEAN: return u == typeof(bool);
                case LuaTypes.LUA_TTABLE: return t.IsAssignableFrom(typeof(LuaTable)) || ToLua.IsStruct(u) || t.IsArray;
                case LuaTypes.LUA_TFUNCTION: return t.IsAssignableFrom(typeof(LuaFunction)) || typeof(Delegate).IsAssignableFrom(t);
                case LuaTypes.LUA_TUSERDATA: return t.IsInstanceOfType(LuaState.ToObject(L, pos));
            }
            return false;
        }
    }

    public static class LuaMisc
    {
        // The delegate behind a field-like event (its backing field has the event's name).
        public static Delegate GetEventHandler(object obj, Type t, string eventName) =>
            (Delegate)t.GetField(eventName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static).GetValue(obj);
    }

    public static class Debugger
    {
        /// <summary>
        /// Always writes to Unity's log. ToLua's Debugger writes only while its useLog switch is
        /// on, and this stub has no such switch.
        /// </summary>
        public static void Log(string msg, params object[] args) => Debug.Log(Format(msg, args));
        public static void LogWarning(string msg, params object[] args) => Debug.LogWarning(Format(msg, args));
        public static void LogError(string msg, params object[] args) => Debug.LogError(Format(msg, args));
        static string Format(string msg, object[] args) => args == null || args.Length == 0 ? msg : string.Format(msg, args);
    }
}
