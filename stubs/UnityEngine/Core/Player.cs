// Stand-in for Unity's player settings and services: Application, Screen, Input, SystemInfo, PlayerPrefs, Debug, scenes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's player-side statics: platform and folder paths, screen size, mouse, touch
    /// and location input, device id, PlayerPrefs kept in a text file, console logging, and scene
    /// loads handed to the host at frame end.
    /// </summary>
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }
    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);
        public static event LogCallback logMessageReceived;
        internal static void Logged(string msg, string stack, LogType t) => logMessageReceived?.Invoke(msg, stack, t);

        /// <summary>
        /// Settable here and defaults to the Linux editor; in Unity the platform is read-only.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxEditor;
        public static bool isEditor { get; set; } = true;
        public static bool isMobilePlatform => platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer;
        public static string bundleIdentifier { get; set; } = "com.game.client";
        public static string version { get; set; } = "1.0";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static int targetFrameRate { get; set; } = -1;
        public static bool runInBackground { get; set; }
        public static readonly List<string> OpenedURLs = new List<string>();
        /// <summary>
        /// Records and logs the URL instead of opening it as Unity does.
        /// </summary>
        public static void OpenURL(string url) { OpenedURLs.Add(url); Debug.Log("OpenURL " + url); }
        public static void Quit()
        {
            if (Host.QuitRequested) return;
            Host.QuitRequested = true;
            // As Unity does, the frame is ended first.
            if (Host.inFrame) Host.quitting = true; else Host.Quit();
        }

        static string data, persistent, cache;
        public static string dataPath
        {
            get
            {
                if (data != null) return data;
                foreach (var start in new[] { Directory.GetCurrentDirectory(), Path.GetDirectoryName(typeof(Application).Assembly.Location) })
                    for (var d = new DirectoryInfo(start); d != null; d = d.Parent)
                        if (File.Exists(Path.Combine(d.FullName, "Game.sln"))) return data = (d.FullName + "/Assets").Replace('\\', '/');
                return data = (Directory.GetCurrentDirectory() + "/Assets").Replace('\\', '/');
            }
            set => data = value;
        }
        public static string streamingAssetsPath => dataPath + "/StreamingAssets";
        public static string persistentDataPath
        {
            get => Dir(persistent ?? Environment.GetEnvironmentVariable("UNITY_PERSISTENT") ?? Path.Combine(Path.GetTempPath(), "unity-player"));
            set { persistent = value; PlayerPrefs.cache = null; }
        }
        public static string temporaryCachePath { get => Dir(cache ?? persistentDataPath + "/cache"); set => cache = value; }
        static string Dir(string p) { Directory.CreateDirectory(p); return p.Replace('\\', '/').TrimEnd('/'); }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, settable sizes; Unity's Screen width and height are read-only and come from the
        /// display.
        /// </summary>
        public static int width { get; set; } = 750;
        public static int height { get; set; } = 1334;
        public static float dpi { get; set; } = 326;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }
    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public float deltaTime { get; set; }
        public int tapCount { get; set; }
        public TouchPhase phase { get; set; }
    }
    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }
    public struct LocationInfo
    {
        public float latitude { get; set; }
        public float longitude { get; set; }
        public float altitude { get; set; }
        public float horizontalAccuracy { get; set; }
        public float verticalAccuracy { get; set; }
        public double timestamp { get; set; }
    }
    public class LocationService
    {
        LocationInfo data;
        public bool isEnabledByUser { get; set; } = true;
        public LocationServiceStatus status { get; private set; }
        public LocationInfo lastData => data;
        public void Start() => Start(10, 10);
        /// <summary>
        /// Status becomes Running or Failed at once; Unity passes through Initializing first.
        /// </summary>
        public void Start(float desiredAccuracyInMeters, float updateDistanceInMeters = 10) => status = isEnabledByUser ? LocationServiceStatus.Running : LocationServiceStatus.Failed;
        public void Stop() => status = LocationServiceStatus.Stopped;
        // Set by the host or a test: the device's position.
        public void SetLocation(float latitude, float longitude, float altitude = 0) =>
            data = new LocationInfo { latitude = latitude, longitude = longitude, altitude = altitude, horizontalAccuracy = 5, verticalAccuracy = 5, timestamp = (DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds };
    }

    public static class Input
    {
        static bool[] held = new bool[3], down = new bool[3], up = new bool[3], pendDown = new bool[3], pendUp = new bool[3];
        public static Vector3 mousePosition { get; set; }
        public static bool GetMouseButton(int button) => held[button] || down[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        // Set by the host or a test: Down/Up show in the next frame.
        public static void SetMouseButton(int button, bool pressed)
        {
            if (pressed == held[button]) return;
            held[button] = pressed;
            if (pressed) pendDown[button] = true; else pendUp[button] = true;
        }
        public static Touch[] touches { get; set; } = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool multiTouchEnabled { get; set; } = true;
        public static LocationService location { get; private set; } = new LocationService();
        internal static void NextFrame()
        {
            for (int i = 0; i < 3; i++) { down[i] = pendDown[i]; up[i] = pendUp[i]; pendDown[i] = pendUp[i] = false; }
        }
        internal static void Reset()
        {
            for (int i = 0; i < 3; i++) held[i] = down[i] = up[i] = pendDown[i] = pendUp[i] = false;
            mousePosition = Vector3.zero; touches = new Touch[0]; location = new LocationService();
        }
    }

    public static class SystemInfo
    {
        /// <summary>
        /// An MD5 of the machine name, and settable; Unity's value is read-only and depends on the
        /// device.
        /// </summary>
        public static string deviceUniqueIdentifier { get; set; } =
            BitConverter.ToString(MD5.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName))).Replace("-", "").ToLower();
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> cache;
        static string FilePath => Application.persistentDataPath + "/PlayerPrefs.txt";
        static Dictionary<string, object> Prefs
        {
            get
            {
                if (cache != null) return cache;
                cache = new Dictionary<string, object>();
                if (File.Exists(FilePath))
                    foreach (var l in File.ReadAllLines(FilePath))
                    {
                        var p = l.Split(' ');
                        if (p.Length != 3) continue;
                        var v = Uri.UnescapeDataString(p[2]); var ci = System.Globalization.CultureInfo.InvariantCulture;
                        cache[Uri.UnescapeDataString(p[0])] = p[1] == "i" ? int.Parse(v, ci) : p[1] == "f" ? float.Parse(v, ci) : (object)v;
                    }
                return cache;
            }
        }
        /// <summary>
        /// Every set rewrites the whole file at once, while Unity keeps changes in memory until
        /// Save or quit.
        /// </summary>
        static void Set(string key, object v) { Prefs[key] = v; Save(); }
        static T Get<T>(string key, T def) => Prefs.TryGetValue(key, out var v) && v is T t ? t : def;
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void Save() => File.WriteAllLines(FilePath, Prefs.Select(kv =>
            Uri.EscapeDataString(kv.Key) + " " + (kv.Value is int ? "i" : kv.Value is float ? "f" : "s") + " " +
            Uri.EscapeDataString(kv.Value is float f ? f.ToString("R", System.Globalization.CultureInfo.InvariantCulture) : Convert.ToString(kv.Value, System.Globalization.CultureInfo.InvariantCulture))));
    }

    public interface ILogger
    {
        bool logEnabled { get; set; }
        LogType filterLogType { get; set; }
        void Log(LogType logType, object message);
    }
    public class Logger : ILogger
    {
        public bool logEnabled { get; set; } = true;
        public LogType filterLogType { get; set; } = LogType.Log;
        public void Log(LogType t, object message)
        {
            // Only Log and Warning are filtered here, and output goes to the process console;
            // Unity also drops Assert when filterLogType is Error.
            if (!logEnabled || (t == LogType.Log && filterLogType < LogType.Log) || (t == LogType.Warning && filterLogType < LogType.Warning)) return;
            var s = message is null ? "Null" : message.ToString();
            var stack = t == LogType.Log ? "" : Environment.StackTrace;
            Console.WriteLine(t == LogType.Log ? s : t + ": " + s);
            Application.Logged(s, stack, t);
        }
    }

    public static class Debug
    {
        public static ILogger unityLogger { get; } = new Logger();
        public static ILogger logger => unityLogger;
        /// <summary>
        /// Always true here; Unity gives false in players built without the development option.
        /// </summary>
        public static bool isDebugBuild => true;
        public static void Log(object message) => unityLogger.Log(LogType.Log, message);
        /// <summary>
        /// The context is ignored here, as in each overload that takes one; Unity uses it to
        /// highlight the object in the editor.
        /// </summary>
        public static void Log(object message, Object context) => Log(message);
        public static void LogWarning(object message) => unityLogger.Log(LogType.Warning, message);
        public static void LogWarning(object message, Object context) => LogWarning(message);
        public static void LogError(object message) => unityLogger.Log(LogType.Error, message);
        public static void LogError(object message, Object context) => LogError(message);
        public static void LogException(Exception e) => unityLogger.Log(LogType.Exception, e);
        public static void LogException(Exception e, Object context) => LogException(e);
        public static void LogFormat(string format, params object[] args) => Log(string.Format(format, args));
        public static void LogWarningFormat(string format, params object[] args) => LogWarning(string.Format(format, args));
        public static void LogErrorFormat(string format, params object[] args) => LogError(string.Format(format, args));
    }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public readonly float min, max; public RangeAttribute(float min, float max) { this.min = min; this.max = max; } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } public AddComponentMenu(string menuName, int order) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0, m_Type1, m_Type2;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2) : this(requiredComponent) { m_Type1 = requiredComponent2; }
        public RequireComponent(Type requiredComponent, Type requiredComponent2, Type requiredComponent3) : this(requiredComponent, requiredComponent2) { m_Type2 = requiredComponent3; }
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public struct Scene
    {
        public int buildIndex { get; internal set; }
        /// <summary>
        /// Always true, whatever scene the struct stands for.
        /// </summary>
        public bool isLoaded => true;
    }
    public static class SceneManager
    {
        internal static int active;
        public static Scene GetActiveScene() => new Scene { buildIndex = active };
        // Loads at the end of the frame: what is not kept is destroyed, then Host.LoadScene builds the scene.
        public static void LoadScene(int sceneBuildIndex) => Host.sceneToLoad = sceneBuildIndex;
    }
}

namespace UnityEngine.Profiling
{
    public static class Profiler { public static bool enabled { get; set; } }
}

namespace AOT
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute { public MonoPInvokeCallbackAttribute(Type t) { } }
}
