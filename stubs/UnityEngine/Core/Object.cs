// Stand-in for Unity's object model: Object, GameObject, Component, Behaviour, MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    [Flags] public enum HideFlags { None = 0, HideInHierarchy = 1, HideInInspector = 2, DontSaveInEditor = 4, NotEditable = 8, DontSaveInBuild = 16, DontUnloadUnusedAsset = 32, DontSave = 52, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        static int ids;
        readonly int id = System.Threading.Interlocked.Increment(ref ids);
        internal bool dead;
        string _name;
        public string name { get => GetName(); set => SetName(value); }
        internal virtual string GetName() => _name ?? "";
        internal virtual void SetName(string v) => _name = v;
        public HideFlags hideFlags { get; set; }
        public int GetInstanceID() => id;
        public override int GetHashCode() => id;
        public override bool Equals(object o) => o == null ? dead : ReferenceEquals(this, o);
        public override string ToString() => name + " (" + GetType().FullName + ")";
        internal static bool Alive(Object o) => (object)o != null && !o.dead;
        public static bool operator ==(Object a, Object b) { bool x = !Alive(a), y = !Alive(b); return x || y ? x && y : ReferenceEquals(a, b); }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => Alive(o);

        public static void Destroy(Object o) => Destroy(o, 0);
        public static void Destroy(Object o, float t) => Host.DestroyLater(o, t);
        public static void DestroyImmediate(Object o) => Host.DestroyNow(o);
        /// <summary>
        /// The allowDestroyingAssets argument is ignored, so this overload destroys exactly as the
        /// one above does. Unity refuses to destroy an asset unless that argument is true.
        /// </summary>
        public static void DestroyImmediate(Object o, bool allowDestroyingAssets) => Host.DestroyNow(o);
        public static void DontDestroyOnLoad(Object o)
        {
            var g = o as GameObject ?? (o as Component)?.gameObject;
            // A child object, or a component on one, marks its root as kept here. Unity instead
            // warns that DontDestroyOnLoad only works for root GameObjects or components on them,
            // and keeps nothing.
            if (g != null) g.transform.root.gameObject.kept = true;
        }

        public static T Instantiate<T>(T original) where T : Object => (T)Clone(original, null, false, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => (T)Clone(original, parent, false, null);
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object => (T)Clone(original, parent, worldPositionStays, null);
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Clone(original, null, true, Tuple.Create(position, rotation));
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation, Transform parent) where T : Object => (T)Clone(original, parent, true, Tuple.Create(position, rotation));
        public static Object Instantiate(Object original) => Clone(original, null, false, null);
        public static Object Instantiate(Object original, Transform parent) => Clone(original, parent, false, null);
        public static Object Instantiate(Object original, Transform parent, bool worldPositionStays) => Clone(original, parent, worldPositionStays, null);
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) => Clone(original, null, true, Tuple.Create(position, rotation));

        static Object Clone(Object o, Transform parent, bool stays, Tuple<Vector3, Quaternion> pose)
        {
            if (!Alive(o)) throw new ArgumentException("The Object you want to instantiate is null.");
            var src = o as GameObject ?? (o as Component)?.gameObject;
            // Anything other than a GameObject or a component gets a shallow MemberwiseClone, so
            // reference fields stay shared with the original. The copied id field also gives the
            // clone the original's instance ID and hash code, whereas Unity gives each
            // instantiated object a new instance ID.
            if (src == null) { var c = (Object)o.MemberwiseClone(); c.name = o.name + "(Clone)"; return c; }
            var map = new Dictionary<Object, Object>();
            var root = CopyTree(src, map);
            foreach (var kv in map)
                if (kv.Key is Component k && !(k is Transform)) CopyFields(k, (Component)kv.Value, map);
            root.name = src.name + "(Clone)";
            if (parent != null) root.transform.SetParent(parent, stays);
            if (pose != null) { root.transform.position = pose.Item1; root.transform.rotation = pose.Item2; }
            Host.Register(root);
            return map[o];
        }

        static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map)
        {
            var d = new GameObject(s.name, true) { self = s.self, tag = s.tag, layer = s.layer, hideFlags = s.hideFlags };
            map[s] = d;
            if (s.transform is RectTransform) d.AddComponent(typeof(RectTransform));
            d.transform.CopyFrom(s.transform);
            map[s.transform] = d.transform;
            foreach (var c in s.comps.Skip(1))
            {
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.go = d; d.comps.Add(n); map[c] = n;
                if (c is Behaviour b) ((Behaviour)n).on = b.on;
            }
            foreach (var k in s.transform.kids) CopyTree(k.gameObject, map).transform.SetParent(d.transform, false);
            return d;
        }

        static readonly Dictionary<Type, FieldInfo[]> fieldCache = new Dictionary<Type, FieldInfo[]>();
        static void CopyFields(Component s, Component d, Dictionary<Object, Object> map)
        {
            var t = s.GetType();
            if (!fieldCache.TryGetValue(t, out var fs))
            {
                var l = new List<FieldInfo>();
                for (var b = t; b != typeof(MonoBehaviour) && b != typeof(Behaviour) && b != typeof(Component); b = b.BaseType)
                    l.AddRange(b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(f =>
                        (f.IsPublic || f.IsDefined(typeof(SerializeField), true) || b.Assembly == typeof(Object).Assembly) && !f.IsNotSerialized && !f.IsInitOnly));
                fieldCache[t] = fs = l.ToArray();
            }
            foreach (var f in fs)
                if (TryCopy(f.GetValue(s), map, out var v)) f.SetValue(d, v);
        }

        static bool TryCopy(object v, Dictionary<Object, Object> map, out object r)
        {
            r = v;
            if (v == null || v is string || v.GetType().IsValueType) return true;
            if (v is Object o) { if (map.TryGetValue(o, out var m)) r = m; return true; }
            var t = v.GetType();
            if (v is Array a)
            {
                var n = (Array)a.Clone();
                for (int i = 0; i < n.Length; i++) if (TryCopy(n.GetValue(i), map, out var e)) n.SetValue(e, i); else return false;
                r = n; return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var n = (IList)Activator.CreateInstance(t);
                foreach (var x in (IList)v) if (TryCopy(x, map, out var e)) n.Add(e); else return false;
                r = n; return true;
            }
            // Any other reference value, such as an instance of a [Serializable] class, returns
            // false, so the clone keeps its constructor's value for that field. An array or List
            // holding such a value is skipped whole. Unity deep-copies fields of [Serializable]
            // classes when instantiating.
            return false;
        }

        public static T FindObjectOfType<T>() where T : Object => (T)FindObjectOfType(typeof(T));
        public static T[] FindObjectsOfType<T>() where T : Object => FindObjectsOfType(typeof(T)).Cast<T>().ToArray();
        public static Object FindObjectOfType(Type t) => FindObjectsOfType(t).FirstOrDefault();
        public static Object[] FindObjectsOfType(Type t)
        {
            var r = new List<Object>();
            foreach (var g in Host.objects.ToArray())
                if (Alive(g) && g.activeInHierarchy)
                {
                    if (t.IsInstanceOfType(g)) r.Add(g);
                    r.AddRange(g.comps.Where(c => t.IsInstanceOfType(c) && Alive(c)));
                }
            return r.ToArray();
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> comps = new List<Component>();
        internal bool self = true, kept, asset;
        /// <summary>
        /// Any string is accepted here. Unity's tag setter throws for a tag that is not defined in
        /// the project's tag list.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        /// <summary>
        /// Any int is stored here. Unity accepts only layers 0 to 31 and logs an error for any
        /// other value.
        /// </summary>
        public int layer { get; set; }

        public GameObject() : this(null) { }
        public GameObject(string name) : this(name, new Type[0]) { }
        public GameObject(string name, params Type[] components) : this(name, true)
        {
            foreach (var t in components) AddComponent(t);
            Host.Register(this);
        }
        internal GameObject(string name, bool asset)
        {
            this.name = name ?? "New Game Object"; this.asset = asset;
            comps.Add(new Transform { go = this });
        }

        public GameObject gameObject => this;
        public Transform transform => (Transform)comps[0];
        public bool activeSelf => self;
        public bool activeInHierarchy => self && (transform.p == null || transform.p.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (self == value) return;
            bool was = activeInHierarchy; self = value;
            if (was != activeInHierarchy) Host.ActiveChanged(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type t)
        {
            if (t == typeof(RectTransform)) { if (!(transform is RectTransform)) Transform.MakeRect(this); return transform; }
            foreach (RequireComponent rq in t.GetCustomAttributes(typeof(RequireComponent), true))
                foreach (var r in new[] { rq.m_Type0, rq.m_Type1, rq.m_Type2 })
                    if (r != null && GetComponent(r) == null) AddComponent(r);
            // No [DisallowMultipleComponent] check is made, so a second component of such a type
            // is added. Unity refuses it and returns null.
            var c = (Component)Activator.CreateInstance(t, true);
            c.go = this; comps.Add(c);
            if (!asset) Host.Attach(c);
            return c;
        }

        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public Component GetComponent(Type t) => comps.FirstOrDefault(c => t.IsInstanceOfType(c) && Alive(c));
        public T[] GetComponents<T>() => GetComponents(typeof(T)).Cast<T>().ToArray();
        public Component[] GetComponents(Type t) => comps.Where(c => t.IsInstanceOfType(c) && Alive(c)).ToArray();
        public T GetComponentInChildren<T>(bool includeInactive = false) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type t, bool includeInactive = false) => GetComponentsInChildren(t, includeInactive).FirstOrDefault();
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        public Component[] GetComponentsInChildren(Type t, bool includeInactive = false)
        {
            var r = new List<Component>();
            void Walk(GameObject g)
            {
                if (!includeInactive && !g.activeInHierarchy) return;
                r.AddRange(g.GetComponents(t));
                foreach (var k in g.transform.kids.ToArray()) Walk(k.gameObject);
            }
            Walk(this);
            return r.ToArray();
        }
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type t) => GetComponentsInParent(t).FirstOrDefault();
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => GetComponentsInParent(typeof(T), includeInactive).Cast<T>().ToArray();
        public Component[] GetComponentsInParent(Type t, bool includeInactive = false)
        {
            var r = new List<Component>();
            for (var x = transform; x != null; x = x.p)
                if (includeInactive || x.gameObject.activeInHierarchy) r.AddRange(x.gameObject.GetComponents(t));
            return r.ToArray();
        }

        public void SendMessage(string methodName) => SendMessage(methodName, null, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, object value) => SendMessage(methodName, value, SendMessageOptions.RequireReceiver);
        public void SendMessage(string methodName, SendMessageOptions options) => SendMessage(methodName, null, options);
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool got = false;
            if (activeInHierarchy)
                foreach (var c in comps.ToArray()) if (c is MonoBehaviour && Alive(c)) got |= Host.Call(c, methodName, value, value != null);
            if (!got && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        public static GameObject Find(string name)
        {
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var g in Host.objects.ToArray())
                    if (Alive(g) && g.transform.p == null && g.name == parts[0])
                    {
                        var t = parts.Length > 1 ? g.transform.Find(parts[1]) : g.transform;
                        if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                    }
                return null;
            }
            return Host.objects.ToArray().FirstOrDefault(g => Alive(g) && g.name == name && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal override string GetName() => go != null ? go.name : base.GetName();
        internal override void SetName(string v) { if (go != null) go.name = v; else base.SetName(v); }
        public GameObject gameObject => go;
        public Transform transform => go?.transform;
        public string tag { get => go.tag; set => go.tag = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
        public Component GetComponent(Type t) => go.GetComponent(t);
        public T[] GetComponents<T>() => go.GetComponents<T>();
        public Component[] GetComponents(Type t) => go.GetComponents(t);
        public T GetComponentInChildren<T>(bool includeInactive = false) => go.GetComponentInChildren<T>(includeInactive);
        public Component GetComponentInChildren(Type t, bool includeInactive = false) => go.GetComponentInChildren(t, includeInactive);
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) => go.GetComponentsInChildren<T>(includeInactive);
        public Component[] GetComponentsInChildren(Type t, bool includeInactive = false) => go.GetComponentsInChildren(t, includeInactive);
        public T GetComponentInParent<T>() => go.GetComponentInParent<T>();
        public Component GetComponentInParent(Type t) => go.GetComponentInParent(t);
        public T[] GetComponentsInParent<T>(bool includeInactive = false) => go.GetComponentsInParent<T>(includeInactive);
        public Component[] GetComponentsInParent(Type t, bool includeInactive = false) => go.GetComponentsInParent(t, includeInactive);
        public void SendMessage(string methodName) => go.SendMessage(methodName);
        public void SendMessage(string methodName, object value) => go.SendMessage(methodName, value);
        public void SendMessage(string methodName, object value, SendMessageOptions options) => go.SendMessage(methodName, value, options);
    }

    public class Behaviour : Component
    {
        internal bool on = true, awoken, started, live;
        public bool enabled
        {
            get => on;
            set { if (on == value) return; on = value; Host.EnabledChanged(this); }
        }
        public bool isActiveAndEnabled => live;
    }

    public class MonoBehaviour : Behaviour
    {
        public bool useGUILayout { get; set; } = true;
        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => StartCoroutine(routine, null);
        public Coroutine StartCoroutine(string methodName) => StartCoroutine(methodName, null);
        public Coroutine StartCoroutine(string methodName, object value)
        {
            var m = Host.Find(GetType(), methodName, value != null ? 1 : 0);
            if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
            return StartCoroutine((IEnumerator)m.Invoke(this, value != null ? new[] { value } : null), methodName);
        }
        Coroutine StartCoroutine(IEnumerator routine, string name)
        {
            if (routine == null) throw new NullReferenceException("routine is null");
            if (!gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the game object '" + gameObject.name + "' is inactive!");
                return null;
            }
            var c = new Coroutine { it = routine, mb = this, name = name };
            Host.routines.Add(c);
            Host.Step(c);
            return c;
        }
        public void StopCoroutine(IEnumerator routine) => Host.StopRoutines(c => c.mb == this && c.it == routine);
        public void StopCoroutine(Coroutine routine) => Host.StopRoutines(c => c == routine);
        public void StopCoroutine(string methodName) => Host.StopRoutines(c => c.mb == this && c.name == methodName);
        public void StopAllCoroutines() => Host.StopRoutines(c => c.mb == this);

        public void Invoke(string methodName, float time) => InvokeRepeating(methodName, time, 0);
        public void InvokeRepeating(string methodName, float time, float repeatRate) =>
            Host.invokes.Add(new Host.Inv { mb = this, name = methodName, at = Time.time + time, rate = repeatRate });
        public void CancelInvoke() => Host.invokes.RemoveAll(i => i.mb == this);
        public void CancelInvoke(string methodName) => Host.invokes.RemoveAll(i => i.mb == this && i.name == methodName);
        public bool IsInvoking() => Host.invokes.Exists(i => i.mb == this);
        public bool IsInvoking(string methodName) => Host.invokes.Exists(i => i.mb == this && i.name == methodName);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type t)
        {
            var s = (ScriptableObject)Activator.CreateInstance(t, true);
            Host.Call(s, "Awake"); Host.Call(s, "OnEnable");
            return s;
        }
    }
}
