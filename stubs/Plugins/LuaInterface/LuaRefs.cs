// Stands in for ToLua's Lua references and small value types: LuaFunction, LuaTable and friends.
using System;
using System.Collections;
using System.Collections.Generic;
using static LuaInterface.LuaDLL;

namespace LuaInterface
{
    // A Lua value kept in the registry. Equal (==) when both hold the same Lua value.
    public abstract class LuaBaseRef : IDisposable
    {
        public int reference;
        protected LuaState luaState;
        protected bool disposed;

        protected LuaBaseRef(int reference, LuaState state) { this.reference = reference; luaState = state; }
        ~LuaBaseRef() { if (!disposed) luaState?.Unref(reference, true); }

        public LuaState GetLuaState() => luaState;

        /// <summary>
        /// Frees the registry ref on the first call, because this stub keeps no reference count,
        /// unlike ToLua, where AddRef raises a count and Dispose releases the ref only when that
        /// count falls back to zero.
        /// </summary>
        public void Dispose()
        {
            if (disposed) return;
            disposed = true;
            GC.SuppressFinalize(this);
            luaState?.Unref(reference, false);
        }

        internal void Push(IntPtr L)
        {
            if (disposed || luaState.L == IntPtr.Zero) throw new LuaException(GetType().Name + " is disposed");
            lua_rawgeti(L, LUA_REGISTRYINDEX, reference);
        }

        public static bool operator ==(LuaBaseRef a, LuaBaseRef b)
        {
            if ((object)a == b) return true;
            if ((object)a == null || (object)b == null || a.disposed || b.disposed || a.luaState != b.luaState || a.luaState.L == IntPtr.Zero) return false;
            IntPtr L = a.luaState.L;
            a.Push(L);
            b.Push(L);
            bool eq = lua_rawequal(L, -1, -2) != 0;
            lua_pop(L, 2);
            return eq;
        }

        public static bool operator !=(LuaBaseRef a, LuaBaseRef b) => !(a == b);
    }

    public class LuaFunction : LuaBaseRef
    {
        public LuaFunction(int reference, LuaState state) : base(reference, state) { }

        // Calls the function; Lua errors come back as LuaException.
        public object[] Call(params object[] args)
        {
            if (disposed) throw new LuaException("LuaFunction is disposed");
            return luaState.Call(reference, args);
        }
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int reference, LuaState state) : base(reference, state) { }

        public object this[string key] { get => Get(key); set => Set(key, value); }
        public object this[int index] { get => Get(index); set => Set(index, value); }

        object Get(object key) => luaState.Call(luaState.getRef, new[] { this, key })[0];
        void Set(object key, object value) => luaState.Call(luaState.setRef, new[] { this, key, value });

        public int Length
        {
            get
            {
                IntPtr L = luaState.L;
                Push(L);
                int n = (int)lua_objlen(L, -1);
                lua_pop(L, 1);
                return n;
            }
        }

        public LuaFunction GetLuaFunction(string name)
        {
            object o = this[name];
            if (o is LuaFunction f) return f;
            (o as LuaBaseRef)?.Dispose();
            return null;
        }
    }

    // The key/value pairs a table holds when made (numbers as double).
    public class LuaDictTable : IEnumerable<KeyValuePair<object, object>>
    {
        readonly List<KeyValuePair<object, object>> pairs = new List<KeyValuePair<object, object>>();

        public LuaDictTable(LuaTable table)
        {
            IntPtr L = table.GetLuaState().L;
            table.Push(L);
            lua_pushnil(L);
            while (lua_next(L, -2) != 0)
            {
                pairs.Add(new KeyValuePair<object, object>(ToLua.ToVarObject(L, -2), ToLua.ToVarObject(L, -1)));
                lua_pop(L, 1);
            }
            lua_pop(L, 1);
        }

        public Hashtable ToHashtable()
        {
            Hashtable h = new Hashtable();
            foreach (KeyValuePair<object, object> p in pairs) h[p.Key] = p.Value;
            return h;
        }

        public IEnumerator<KeyValuePair<object, object>> GetEnumerator() => pairs.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    // A table's array part, indexed from 1.
    public class LuaArrayTable
    {
        readonly LuaTable table;
        public LuaArrayTable(LuaTable table) { this.table = table; }
        public int Length => table.Length;
        public object this[int index] { get => table[index]; set => table[index] = value; }
    }

    // Bytes that travel to Lua as a Lua string.
    public class LuaByteBuffer
    {
        public byte[] buffer;
        public LuaByteBuffer(byte[] buffer) { this.buffer = buffer; }
    }

    // Target of delegates made from Lua functions (DelegateFactory): the function and its self table.
    public class LuaDelegate
    {
        public LuaFunction func;
        public LuaTable self;
        public LuaDelegate(LuaFunction func) { this.func = func; }
        public LuaDelegate(LuaFunction func, LuaTable self) { this.func = func; this.self = self; }
    }

    // What an event getter gives Lua; "ev + f" / "ev - f" records the op and the function for the setter.
    public class EventObject
    {
        public EventOp op = EventOp.None;
        public LuaFunction func;
        public string name;
        public EventObject(string name) { this.name = name; }

        internal static int Op(IntPtr L, EventOp op)
        {
            EventObject ev = ToLua.CheckObject<EventObject>(L, 1);
            ev.func = ToLua.CheckLuaFunction(L, 2);
            ev.op = op;
            ToLua.Push(L, ev);
            return 1;
        }
    }
}
