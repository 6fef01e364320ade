// Stand-in for Unity's player loop: the frame driver (Host), Time, coroutines and yield instructions.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static partial class Host
    {
        public static Action<int> LoadScene;
        public static bool QuitRequested;
        public static Action OnFrame;

        internal class Inv { public MonoBehaviour mb; public string name; public float at, rate; }
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Behaviour> behaviours = new List<Behaviour>();
        internal static readonly List<Coroutine> routines = new List<Coroutine>();
        internal static readonly List<Inv> invokes = new List<Inv>();
        static readonly List<KeyValuePair<Object, float>> doomed = new List<KeyValuePair<Object, float>>();
        internal static readonly Stopwatch clock = Stopwatch.StartNew();
        internal static int sceneToLoad = -1;
        static bool inEnd;
        internal static bool inFrame, quitting;

        /// <summary>
        /// Time moves forward by the dt argument alone, not by the real clock as in Unity, so a
        /// frame is as long as the caller says.
        /// </summary>
        public static void Frame(float dt = 1f / 30f)
        {
            inFrame = true;
            Time.frameCount++;
            Time.unscaledDeltaTime = dt; Time.unscaledTime += dt;
            Time.deltaTime = dt * Time.timeScale; Time.time += Time.deltaTime;
            Input.NextFrame();
            foreach (var b in Live()) if (!b.started && b.live) { b.started = true; if (Call(b, "Start") is IEnumerator e && b is MonoBehaviour m) m.StartCoroutine(e); }
            // FixedUpdate runs exactly once per frame here and fixedDeltaTime is not consulted,
            // unlike Unity, which runs it zero or more times per frame to keep a fixed timestep.
            foreach (var b in Live()) if (b.started && b.live) Call(b, "FixedUpdate");
            foreach (var b in Live()) if (b.started && b.live) Call(b, "Update");
            foreach (var c in routines.ToArray()) if (!c.done && !(c.w is WaitForEndOfFrame) && Ready(c)) Step(c);
            foreach (var i in invokes.ToArray())
                if (i.at <= Time.time && Object.Alive(i.mb) && i.mb.gameObject.activeInHierarchy && invokes.Contains(i))
                {
                    if (i.rate > 0) i.at += i.rate; else invokes.Remove(i);
                    if (!Invoke(i.mb, Find(i.mb.GetType(), i.name, 0), null, out _)) Debug.LogError("Trying to Invoke method: " + i.mb.GetType().Name + "." + i.name + " couldn't be called.");
                }
            foreach (var b in Live()) if (b.started && b.live) Call(b, "LateUpdate");
            try { OnFrame?.Invoke(); } catch (Exception e) { Debug.LogException(e); }
            // OnGUI gets a single event per frame here, MouseDown or Repaint, plus MouseUp when
            // the button is released, unlike Unity, which also sends Layout and may call OnGUI
            // several times each frame.
            Gui(Input.GetMouseButtonDown(0) ? EventType.MouseDown : EventType.Repaint);
            if (Input.GetMouseButtonUp(0)) Gui(EventType.MouseUp);
            inEnd = true;
            foreach (var c in routines.ToArray()) if (!c.done && c.w is WaitForEndOfFrame && c.frame <= Time.frameCount) Step(c);
            inEnd = false;
            foreach (var d in doomed.ToArray()) if (d.Value <= Time.time) { doomed.Remove(d); DestroyNow(d.Key); }
            routines.RemoveAll(c => c.done);
            if (sceneToLoad >= 0)
            {
                int i = sceneToLoad; sceneToLoad = -1;
                foreach (var g in objects.ToArray()) if (!g.kept && g.transform.p == null) DestroyNow(g);
                SceneManagement.SceneManager.active = i;
                LoadScene?.Invoke(i);
            }
            inFrame = false;
            if (quitting) Quit();
        }

        // Unity's quit: OnApplicationQuit on every object, then every object destroyed.
        internal static void Quit()
        {
            quitting = false;
            foreach (var b in Live()) if (b.live) Call(b, "OnApplicationQuit");
            foreach (var g in objects.ToArray()) if (g.transform.p == null) DestroyNow(g);
        }

        static void Gui(EventType t)
        {
            Event.current = new Event { type = t, mousePosition = new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y) };
            foreach (var b in Live()) if (b.started && b.live) Call(b, "OnGUI");
        }

        public static void Run(float seconds, float dt = 1f / 30f)
        {
            for (int n = (int)Math.Ceiling(seconds / dt - 1e-3); n > 0; n--) Frame(dt);
        }

        // Paced to real time (so workers and servers get time to answer); returns as soon as done() holds.
        public static bool RunUntil(Func<bool> done, float maxSeconds, float dt = 1f / 30f)
        {
            var w = Stopwatch.StartNew(); float t = 0;
            while (!done())
            {
                if (t >= maxSeconds) return false;
                var lag = t - w.Elapsed.TotalSeconds;
                if (lag > 0) System.Threading.Thread.Sleep((int)(lag * 1000));
                Frame(dt); t += dt;
            }
            return true;
        }

        public static void Reset()
        {
            foreach (var g in objects.ToArray()) if (g.transform.p == null) DestroyNow(g);
            objects.Clear(); behaviours.Clear(); routines.Clear(); invokes.Clear(); doomed.Clear();
            Time.Reset(); Input.Reset(); PlayerPrefs.cache = null; Resources.cache.Clear(); Application.OpenedURLs.Clear();
            SceneManagement.SceneManager.active = 0; sceneToLoad = -1;
            QuitRequested = quitting = inFrame = false;
        }

        static Behaviour[] Live() => behaviours.ToArray();

        // --- message dispatch (by name, public or private, as Unity does)
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static MethodInfo Find(Type t, string name, int args)
        {
            var key = (t, name, args);
            if (methods.TryGetValue(key, out var m)) return m;
            for (var b = t; m == null && b != null && b != typeof(Object); b = b.BaseType)
                m = b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args && !x.IsGenericMethodDefinition);
            return methods[key] = m;
        }

        internal static object Call(object o, string name) { Invoke(o, Find(o.GetType(), name, 0), null, out var r); return r; }
        internal static bool Call(object o, string name, object arg, bool oneArg)
        {
            var t = o.GetType();
            return Invoke(o, Find(t, name, oneArg ? 1 : 0) ?? Find(t, name, oneArg ? 0 : 1), arg, out _);
        }
        static bool Invoke(object o, MethodInfo m, object arg, out object result)
        {
            result = null;
            if (m == null) return false;
            try { result = m.Invoke(o, m.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
            return true;
        }
        internal static void Send(GameObject g, string name) { foreach (var c in g.comps.ToArray()) if (c is Behaviour b && b.awoken) Call(b, name); }

        // --- lifecycle
        internal static void Register(GameObject g)
        {
            g.asset = false;
            if (!objects.Contains(g)) objects.Add(g);
            foreach (var c in g.comps.ToArray()) Attach(c);
            foreach (var k in g.transform.kids.ToArray()) Register(k.gameObject);
        }
        internal static void Attach(Component c)
        {
            if (!(c is Behaviour b)) return;
            behaviours.Add(b);
            if (c.gameObject.activeInHierarchy) Wake(b);
        }
        static void Wake(Behaviour b)
        {
            if (!b.awoken) { b.awoken = true; Call(b, "Awake"); }
            if (b.on && !b.live && !b.dead && b.gameObject.activeInHierarchy) { b.live = true; Call(b, "OnEnable"); }
        }
        static void Sleep(Behaviour b)
        {
            if (!b.live) return;
            b.live = false; Call(b, "OnDisable");
        }
        internal static void EnabledChanged(Behaviour b)
        {
            if (b.go == null || b.go.asset || !b.go.activeInHierarchy) return;
            if (b.on) Wake(b); else Sleep(b);
        }
        internal static void ActiveChanged(GameObject g)
        {
            if (g.asset) return;
            bool on = g.activeInHierarchy;
            foreach (var c in g.comps.ToArray())
                if (c is Behaviour b && !b.dead)
                {
                    if (on) Wake(b);
                    else { Sleep(b); if (b is MonoBehaviour m) StopRoutines(x => x.mb == m); }
                }
            foreach (var k in g.transform.kids.ToArray()) if (k.gameObject.self) ActiveChanged(k.gameObject);
        }

        internal static void DestroyLater(Object o, float t)
        {
            if (!Object.Alive(o)) return;
            if (o is Transform) { Debug.LogError("Destroying the transform component is not allowed."); return; }
            doomed.Add(new KeyValuePair<Object, float>(o, Time.time + t));
        }
        internal static void DestroyNow(Object o)
        {
            if (!Object.Alive(o)) return;
            if (o is GameObject g)
            {
                if (!g.asset && g.activeInHierarchy) { g.self = false; ActiveChanged(g); }
                Kill(g);
                if (g.transform.p != null) g.transform.p.kids.Remove(g.transform);
            }
            else if (o is Component c && !(c is Transform)) { Drop(c); c.go.comps.Remove(c); }
            else if (o is AssetBundle ab) ab.Unload(false);
            else o.dead = true;
        }
        static void Kill(GameObject g)
        {
            foreach (var c in g.comps.ToArray()) Drop(c);
            foreach (var k in g.transform.kids.ToArray()) Kill(k.gameObject);
            g.dead = true; objects.Remove(g);
        }
        static void Drop(Component c)
        {
            if (c is Behaviour b)
            {
                Sleep(b);
                if (b.awoken) Call(b, "OnDestroy");
                behaviours.Remove(b);
                if (b is MonoBehaviour m) { StopRoutines(x => x.mb == m); invokes.RemoveAll(i => i.mb == m); }
            }
            c.dead = true;
        }

        // --- coroutines
        internal static void StopRoutines(Predicate<Coroutine> which) { foreach (var c in routines.ToArray()) if (which(c)) c.done = true; }
        static bool Ready(Coroutine c)
        {
            switch (c.w)
            {
                case Coroutine n: return n.done;
                case CustomYieldInstruction y: return !y.keepWaiting;
                case AsyncOperation a: return a.isDone;
                case WaitForSeconds s: return Time.time >= c.until;
                // WaitForFixedUpdate falls into this case, so it resumes on the next frame after
                // Update, unlike Unity, which resumes it right after FixedUpdate.
                default: return Time.frameCount >= c.frame;
            }
        }
        internal static void Step(Coroutine c)
        {
            if (c.done) return;
            try
            {
                if (!Object.Alive(c.mb) || !c.it.MoveNext()) c.done = true;
            }
            catch (Exception e) { c.done = true; Debug.LogException(e); }
            if (c.done)
            {
                foreach (var p in routines.ToArray()) if (p.w == c && !p.done) Step(p);
                return;
            }
            var w = c.it.Current;
            if (w is IEnumerator e2 && !(w is CustomYieldInstruction)) w = c.mb.StartCoroutine(e2);
            c.w = w;
            c.frame = Time.frameCount + (w is WaitForEndOfFrame && !inEnd ? 0 : 1);
            if (w is WaitForSeconds s) c.until = Time.time + s.seconds;
        }
    }

    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float unscaledTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }
        public static float realtimeSinceStartup => (float)Host.clock.Elapsed.TotalSeconds;
        internal static void Reset() { time = deltaTime = unscaledTime = unscaledDeltaTime = 0; frameCount = 0; timeScale = 1; }
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal IEnumerator it; internal MonoBehaviour mb; internal string name;
        internal bool done; internal object w; internal int frame; internal float until;
    }
    public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
    public sealed class WaitForEndOfFrame : YieldInstruction { }
    public sealed class WaitForFixedUpdate : YieldInstruction { }
    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public void Reset() { }
    }

    public enum EventType { MouseDown = 0, MouseUp = 1, MouseDrag = 3, KeyDown = 4, KeyUp = 5, Repaint = 7, Layout = 8 }
    public class Event
    {
        public static Event current { get; internal set; } = new Event { type = EventType.Layout };
        public EventType type { get; set; }
        public Vector2 mousePosition { get; set; }
    }

    public static class GUI
    {
        public static void DrawTexture(Rect position, Texture image) { } // nothing is drawn
    }
}
