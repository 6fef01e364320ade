// Stands in for ToLua's LuaState: one LuaJIT state, the class registry of the wraps, and C# objects as userdata.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using static LuaInterface.LuaDLL;

namespace LuaInterface
{
    public class LuaState : IDisposable
    {
        // Every C function goes through wrap(): when C# reports an error (MARK, message), Lua raises it.
        // Class tables are the metatables of their instances: members, ".get"/".set" accessors, ".base".
        const string Prelude = @"
local gc, tostr, eq = ...
local MARK, rawget, rawset, rawequal, getmetatable, setmetatable, error, tostring, select = {}, rawget, rawset, rawequal, getmetatable, setmetatable, error, tostring, select
local function chk(...) if rawequal((...), MARK) then error((select(2, ...)), 2) end return ... end
local function wrap(f) return function(...) return chk(f(...)) end end
local function find(t, k, self)
  while t do
    local v = rawget(t, k)
    if v ~= nil then return v end
    v = rawget(t, '.get')[k]
    if v then return v(self) end
    t = rawget(t, '.base')
  end
end
local function setter(t, k)
  while t do
    local s = rawget(t, '.set')[k]
    if s then return s end
    t = rawget(t, '.base')
  end
end
local function index(o, k) return find(getmetatable(o), k, o) end
local function newindex(o, k, v)
  local s = setter(getmetatable(o), k)
  if not s then error(""field or property '"" .. tostring(k) .. ""' does not exist or is read-only"", 2) end
  s(o, v)
end
local static = {
  __index = function(C, k) return find(C, k, C) end,
  __newindex = function(C, k, v) local s = setter(C, k) if s then s(C, v) else rawset(C, k, v) end end,
  __call = function(C, ...) return C.New(...) end }
gc, tostr, eq = wrap(gc), wrap(tostr), wrap(eq)
local function newclass()
  return setmetatable({ __index = index, __newindex = newindex, __gc = gc, __tostring = tostr, __eq = eq, ['.get'] = {}, ['.set'] = {} }, static)
end
local function getpath(p)
  local v = _G
  for k in p:gmatch('[^%.]+') do if v == nil then return nil end v = v[k] end
  return v
end
local function setpath(p, val)
  local t, k = p:match('^(.*)%.([^%.]+)$')
  if t then getpath(t)[k] = val else _G[p] = val end
end
return MARK, wrap, newclass, setmetatable({}, { __mode = 'v' }), debug.traceback, getpath, setpath,
  function(t, k) return t[k] end, function(t, k, v) t[k] = v end";

        const int MAGIC = 0x546F4C75;
        static readonly Dictionary<int, LuaState> states = new Dictionary<int, LuaState>();
        static readonly List<LuaCSFunction> keep = new List<LuaCSFunction>();
        static int lastId;

        public IntPtr L;
        readonly int id, thread = Thread.CurrentThread.ManagedThreadId;
        int markRef, wrapRef, newClassRef, cacheRef, traceRef, getPathRef, setPathRef;
        internal int getRef, setRef;
        int moduleDepth;
        readonly List<object> objs = new List<object> { null };
        readonly Stack<int> free = new Stack<int>();
        readonly Dictionary<object, int> handles = new Dictionary<object, int>(new SameObject());
        readonly Dictionary<Type, int> metas = new Dictionary<Type, int>();
        readonly Queue<int> deadRefs = new Queue<int>();
        readonly List<LuaBaseRef> delayed = new List<LuaBaseRef>();

        public LuaState()
        {
            L = luaL_newstate();
            luaL_openlibs(L);
            lock (states) { id = ++lastId; states[id] = this; }
            lua_pushnumber(L, id);
            lua_setfield(L, LUA_REGISTRYINDEX, "tolua_state");
            Load(Encoding.UTF8.GetBytes(Prelude), "=tolua");
            PushRaw(Safe(Gc)); PushRaw(Safe(ToLua.op_ToString)); PushRaw(Safe(Eq));
            lua_pcall(L, 3, 9, 0);
            setRef = luaL_ref(L, LUA_REGISTRYINDEX); getRef = luaL_ref(L, LUA_REGISTRYINDEX);
            setPathRef = luaL_ref(L, LUA_REGISTRYINDEX); getPathRef = luaL_ref(L, LUA_REGISTRYINDEX);
            traceRef = luaL_ref(L, LUA_REGISTRYINDEX); cacheRef = luaL_ref(L, LUA_REGISTRYINDEX);
            newClassRef = luaL_ref(L, LUA_REGISTRYINDEX); wrapRef = luaL_ref(L, LUA_REGISTRYINDEX);
            markRef = luaL_ref(L, LUA_REGISTRYINDEX);
            Meta(typeof(object));
            BeginClass(typeof(EventObject), typeof(object));
            RegFunction("__add", l => EventObject.Op(l, EventOp.Add));
            RegFunction("__sub", l => EventObject.Op(l, EventOp.Sub));
            EndClass();
            // ToLua's base libraries: UnityEngine.Object, the base of the engine's wrapped types.
            BeginModule(null);
            BeginModule("UnityEngine");
            UnityEngine_ObjectWrap.Register(this);
            EndModule();
            EndModule();
        }

        public static LuaState Get(IntPtr L)
        {
            lua_getfield(L, LUA_REGISTRYINDEX, "tolua_state");
            int n = (int)lua_tonumber(L, -1);
            lua_pop(L, 1);
            lock (states) return states.TryGetValue(n, out LuaState s) ? s : null;
        }

        // require reads through LuaFileUtils, before Lua's own searchers.
        public void Start()
        {
            Load(Encoding.UTF8.GetBytes("table.insert(package.loaders, 2, ...)"), "=tolua");
            PushFunction(Loader);
            lua_pcall(L, 1, 0, 0);
            // print goes to the engine's log, as ToLua's does.
            Load(Encoding.UTF8.GetBytes("local log = ... print = function(...) local t = {} for i = 1, select('#', ...) do t[i] = tostring((select(i, ...))) end log(table.concat(t, '\\t')) end"), "=tolua");
            PushFunction(l => { UnityEngine.Debug.Log(ToLua.CheckString(l, 1)); return 0; });
            lua_pcall(L, 1, 0, 0);
        }

        static int Loader(IntPtr L)
        {
            string name = ToLua.CheckString(L, 1);
            byte[] b = LuaFileUtils.Instance.ReadFile(name);
            if (b == null) { lua_pushstring(L, "\n\tno file '" + name + "' in search paths"); return 1; }
            if (Load(L, b, "@" + LuaFileUtils.Norm(name) + ".lua") != 0) return Raise(L, lua_tostring(L, -1));
            return 1;
        }

        public void AddSearchPath(string fullPath) => LuaFileUtils.Instance.AddSearchPath(fullPath);

        public void DoFile(string fileName)
        {
            byte[] b = LuaFileUtils.Instance.ReadFile(fileName);
            if (b == null) throw new LuaException("cannot open " + fileName);
            Run(b, "@" + LuaFileUtils.Norm(fileName) + ".lua");
        }

        public void DoString(string chunk, string chunkName = "LuaState.DoString") => Run(Encoding.UTF8.GetBytes(chunk), chunkName);

        void Run(byte[] code, string name)
        {
            int top = lua_gettop(L);
            lua_rawgeti(L, LUA_REGISTRYINDEX, traceRef);
            if (Load(code, name) != 0 || lua_pcall(L, 0, 0, top + 1) != 0) Fail(top);
            lua_settop(L, top);
        }

        int Load(byte[] b, string name) => Load(L, b, name);

        static int Load(IntPtr L, byte[] b, string name)
        {
            if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF) { byte[] c = new byte[b.Length - 3]; Array.Copy(b, 3, c, 0, c.Length); b = c; }
            return luaL_loadbuffer(L, b, (IntPtr)b.Length, name);
        }

        void Fail(int top)
        {
            string e = lua_tostring(L, -1) ?? "error object is not a string";
            lua_settop(L, top);
            throw new LuaException(e);
        }

        // Calls the function of the registry ref with the args; returns its results.
        internal object[] Call(int fref, object[] args)
        {
            if (L == IntPtr.Zero) throw new LuaException("LuaState is disposed");
            int top = lua_gettop(L), n = args == null ? 0 : args.Length;
            lua_checkstack(L, n + 3);
            lua_rawgeti(L, LUA_REGISTRYINDEX, traceRef);
            lua_rawgeti(L, LUA_REGISTRYINDEX, fref);
            try { for (int i = 0; i < n; i++) ToLua.Push(L, args[i]); }
            catch { lua_settop(L, top); throw; }
            if (lua_pcall(L, n, LUA_MULTRET, top + 1) != 0) Fail(top);
            object[] r = new object[lua_gettop(L) - top - 1];
            for (int i = 0; i < r.Length; i++) r[i] = ToLua.ToVarObject(L, top + 2 + i);
            lua_settop(L, top);
            return r;
        }

        /// <summary>
        /// Every call makes a new LuaFunction with its own registry ref, so each result needs its
        /// own Dispose. ToLua instead caches functions by name and hands back the cached one after
        /// AddRef.
        /// </summary>
        public LuaFunction GetFunction(string name, bool logMiss = true)
        {
            object o = this[name];
            if (o is LuaFunction f) return f;
            (o as LuaBaseRef)?.Dispose();
            if (logMiss) Debugger.LogWarning("Lua function {0} not exists", name);
            return null;
        }

        public LuaTable GetTable(string name)
        {
            object o = this[name];
            if (o is LuaTable t) return t;
            (o as LuaBaseRef)?.Dispose();
            return null;
        }

        public object this[string name]
        {
            get { return Call(getPathRef, new object[] { name })[0]; }
            set { Call(setPathRef, new object[] { name, value }); }
        }

        public int LuaGC(LuaGCOptions what, int data = 0) => lua_gc(L, what, data);

        public void CheckTop()
        {
            int top = lua_gettop(L);
            if (top == 0) return;
            Debugger.LogWarning("Lua stack top is {0}", top);
            lua_settop(L, 0);
        }

        public void DelayDispose(LuaBaseRef r) { lock (deadRefs) delayed.Add(r); }

        // Frees refs released on other threads or by finalizers, and the delayed disposals.
        public void Collect()
        {
            LuaBaseRef[] d;
            if (L == IntPtr.Zero) return;
            lock (deadRefs)
            {
                while (deadRefs.Count > 0) luaL_unref(L, LUA_REGISTRYINDEX, deadRefs.Dequeue());
                d = delayed.ToArray();
                delayed.Clear();
            }
            foreach (LuaBaseRef r in d) r.Dispose();
        }

        internal void Unref(int r, bool finalizer)
        {
            if (L == IntPtr.Zero) return;
            if (!finalizer && Thread.CurrentThread.ManagedThreadId == thread) luaL_unref(L, LUA_REGISTRYINDEX, r);
            else lock (deadRefs) deadRefs.Enqueue(r);
        }

        public void Dispose()
        {
            if (L == IntPtr.Zero) return;
            lua_close(L);
            L = IntPtr.Zero;
            lock (states) states.Remove(id);
        }

        // ---- registration, as the wraps call it ----
        public void BeginModule(string name)
        {
            moduleDepth++;
            if (name == null) { lua_pushvalue(L, LUA_GLOBALSINDEX); return; }
            lua_pushstring(L, name);
            lua_rawget(L, -2);
            if (lua_type(L, -1) == LuaTypes.LUA_TTABLE) return;
            lua_pop(L, 1);
            lua_newtable(L);
            Store(name);
        }

        public void EndModule() { moduleDepth--; lua_pop(L, 1); }

        public void BeginClass(Type t, Type baseType, string name = null)
        {
            lua_rawgeti(L, LUA_REGISTRYINDEX, Meta(t));
            if (baseType != null)
            {
                lua_pushstring(L, ".base");
                lua_rawgeti(L, LUA_REGISTRYINDEX, Meta(baseType));
                lua_rawset(L, -3);
            }
            Store(name ?? t.Name.Split('`')[0]);
        }

        public void EndClass() => lua_pop(L, 1);
        public void BeginEnum(Type t) => BeginClass(t, null);
        public void EndEnum() => lua_pop(L, 1);

        public void BeginStaticLibs(string name)
        {
            lua_rawgeti(L, LUA_REGISTRYINDEX, newClassRef);
            lua_pcall(L, 0, 1, 0);
            Store(name);
        }

        public void EndStaticLibs() => lua_pop(L, 1);

        public void RegFunction(string name, LuaCSFunction func)
        {
            lua_pushstring(L, name);
            PushFunction(func);
            lua_rawset(L, -3);
        }

        public void RegVar(string name, LuaCSFunction get, LuaCSFunction set)
        {
            Accessor(".get", name, get);
            Accessor(".set", name, set);
        }

        public void RegConstant(string name, double d)
        {
            lua_pushstring(L, name);
            lua_pushnumber(L, d);
            lua_rawset(L, -3);
        }

        void Accessor(string kind, string name, LuaCSFunction f)
        {
            if (f == null) return;
            lua_pushstring(L, kind);
            lua_rawget(L, -2);
            lua_pushstring(L, name);
            PushFunction(f);
            lua_rawset(L, -3);
            lua_pop(L, 1);
        }

        // Table on top goes into the open module (under it on the stack), and stays on top.
        void Store(string name)
        {
            if (moduleDepth == 0 || lua_gettop(L) < 2) return;
            lua_pushstring(L, name);
            lua_pushvalue(L, -2);
            lua_rawset(L, -4);
        }

        int Meta(Type t)
        {
            if (!metas.TryGetValue(t, out int r))
            {
                lua_rawgeti(L, LUA_REGISTRYINDEX, newClassRef);
                lua_pcall(L, 0, 1, 0);
                metas[t] = r = luaL_ref(L, LUA_REGISTRYINDEX);
            }
            return r;
        }

        // Pushes the Lua closure that calls func, catching any C# exception so none crosses native code.
        internal void PushFunction(LuaCSFunction func)
        {
            lua_rawgeti(L, LUA_REGISTRYINDEX, wrapRef);
            PushRaw(Safe(func));
            lua_pcall(L, 1, 1, 0);
        }

        static LuaCSFunction Safe(LuaCSFunction f) => l => { try { return f(l); } catch (Exception e) { return toluaL_exception(l, e); } };

        void PushRaw(LuaCSFunction f)
        {
            lock (keep) keep.Add(f);
            lua_pushcclosure(L, Marshal.GetFunctionPointerForDelegate(f), 0);
        }

        internal static int Raise(IntPtr L, string msg)
        {
            LuaState s = Get(L);
            lua_settop(L, 0);
            if (s == null) lua_pushnil(L); else lua_rawgeti(L, LUA_REGISTRYINDEX, s.markRef);
            lua_pushstring(L, msg ?? "error");
            return 2;
        }

        // ---- C# objects as userdata {MAGIC, handle}; the same object gives the same userdata while it lives ----
        internal void PushObject(IntPtr L, object o)
        {
            lua_rawgeti(L, LUA_REGISTRYINDEX, cacheRef);
            if (handles.TryGetValue(o, out int h))
            {
                lua_rawgeti(L, -1, h);
                if (lua_type(L, -1) == LuaTypes.LUA_TUSERDATA) { lua_remove(L, -2); return; }
                lua_pop(L, 1);
            }
            if (free.Count > 0) objs[h = free.Pop()] = o; else { h = objs.Count; objs.Add(o); }
            handles[o] = h;
            IntPtr p = lua_newuserdata(L, (IntPtr)8);
            Marshal.WriteInt32(p, MAGIC);
            Marshal.WriteInt32(p, 4, h);
            int meta = 0;
            for (Type t = o.GetType(); t != null; t = t.BaseType) if (metas.TryGetValue(t, out meta)) break;
            lua_rawgeti(L, LUA_REGISTRYINDEX, meta);
            lua_setmetatable(L, -2);
            lua_pushvalue(L, -1);
            lua_rawseti(L, -3, h);
            lua_remove(L, -2);
        }

        static int Handle(IntPtr L, int pos)
        {
            if (lua_type(L, pos) != LuaTypes.LUA_TUSERDATA || (long)lua_objlen(L, pos) != 8) return 0;
            IntPtr p = lua_touserdata(L, pos);
            return Marshal.ReadInt32(p) == MAGIC ? Marshal.ReadInt32(p, 4) : 0;
        }

        internal static object ToObject(IntPtr L, int pos)
        {
            int h = Handle(L, pos);
            return h == 0 ? null : Get(L)?.objs[h];
        }

        static int Gc(IntPtr L)
        {
            int h = Handle(L, 1);
            LuaState s = Get(L);
            if (h == 0 || s == null) return 0;
            object o = s.objs[h];
            s.objs[h] = null;
            s.free.Push(h);
            if (o != null && s.handles.TryGetValue(o, out int x) && x == h) s.handles.Remove(o);
            return 0;
        }

        static int Eq(IntPtr L)
        {
            lua_pushboolean(L, Equals(ToObject(L, 1), ToObject(L, 2)));
            return 1;
        }

        class SameObject : IEqualityComparer<object>
        {
            public new bool Equals(object a, object b) => a.GetType().IsValueType ? a.Equals(b) : ReferenceEquals(a, b);
            public int GetHashCode(object o) => o.GetType().IsValueType ? o.GetHashCode() : RuntimeHelpers.GetHashCode(o);
        }
    }
}
