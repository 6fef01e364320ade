// Stand-in for Unity's Android bridge (AndroidJavaObject/Class) and the Java classes the game reaches through it.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.Android;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        internal readonly JavaObject java;
        internal AndroidJavaObject(JavaObject java) { this.java = java; }
        public AndroidJavaObject(string className, params object[] args) : this(Java.New(className, args)) { }
        public void Call(string methodName, params object[] args) => java.Call(methodName, args);
        public T Call<T>(string methodName, params object[] args) => (T)java.Call(methodName, args);
        public T GetStatic<T>(string fieldName) => (T)java.GetStatic(fieldName);
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(Java.Class(className)) { }
    }
}

namespace UnityEngine.Android
{
    public class JavaObject
    {
        /// <summary>
        /// A missing method throws a plain Exception here whose message mimics the Java error,
        /// unlike Unity, which throws AndroidJavaException.
        /// </summary>
        internal virtual object Call(string m, object[] a) => throw new Exception("java.lang.NoSuchMethodError: no method " + m + " in " + GetType().Name);
        internal virtual object GetStatic(string f) => throw new Exception("java.lang.NoSuchFieldError: no static field " + f + " in " + GetType().Name);
    }

    public class JavaCall
    {
        public string Method;
        public object[] Args;
        public override string ToString() => Method + "(" + string.Join(", ", Array.ConvertAll(Args, a => "" + a)) + ")";
    }

    static class Java
    {
        static readonly Queue<string[]> messages = new Queue<string[]>();
        internal static JavaObject Class(string name)
        {
            if (name == "com.unity3d.player.UnityPlayer") return new UnityPlayer();
            if (name == "com.unity3d.api.GalleryPlugin") return new GalleryPlugin();
            throw new Exception("java.lang.ClassNotFoundException: " + name);
        }
        internal static JavaObject New(string name, object[] args) => Class(name);
        // UnityPlayer.UnitySendMessage: delivered by SendMessage on the next frame, as the Java side queues it.
        internal static void Send(string gameObject, string method, string message)
        {
            messages.Enqueue(new[] { gameObject, method, message });
            Host.EveryFrame(Deliver);
        }
        static void Deliver()
        {
            while (messages.Count > 0)
            {
                var m = messages.Dequeue();
                var g = m[0] != null ? GameObject.Find(m[0]) : null;
                if (g == null) Debug.LogWarning("UnitySendMessage: object " + m[0] + " not found");
                else g.SendMessage(m[1], m[2], SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    sealed class UnityPlayer : JavaObject
    {
        internal override object GetStatic(string f) => f == "currentActivity" ? new AndroidJavaObject(UnityPlayerActivity.current) : base.GetStatic(f);
    }

    // The game's activity: records every call; answers the overseas SDK by message and keeps the native map calls.
    public sealed class UnityPlayerActivity : JavaObject
    {
        internal static readonly UnityPlayerActivity current = new UnityPlayerActivity();
        public static readonly List<JavaCall> Calls = new List<JavaCall>();
        // The GameObject the SDK answers; null: the one holding the SdkEngineScript component.
        public static string CallbackObject;
        // What doGetChannel returns.
        public static string Channel = "";
        // JSON of the next login answer (onLoginSuccess); null: not signed in. Used once.
        public static string NextLogin;
        // The next pay answer: "success", "complete" or "fail"; null: cancelled. Used once.
        public static string NextPay;

        public static void SignIn(string uuid, string username, string token) =>
            NextLogin = JsonUtility.ToJson(new Login { status = "success", msg = "success", uuid = uuid, username = username, token = token });

        [Serializable] class Login { public string account_status = "", from = "", msg, status, signature = "", uuid = "", username = "", token = ""; }

        static void Answer(string method, string json)
        {
            var g = CallbackObject;
            if (g == null) foreach (var m in Object.FindObjectsOfType<MonoBehaviour>()) if (m.GetType().Name == "SdkEngineScript") { g = m.gameObject.name; break; }
            Java.Send(g, method, json);
        }

        internal override object Call(string m, object[] a)
        {
            Calls.Add(new JavaCall { Method = m, Args = a });
            switch (m)
            {
                case "doGetChannel": return Channel;
                case "doLogin":
                    Answer("onLoginSuccess", NextLogin ?? JsonUtility.ToJson(new Login { status = "fail", msg = "not signed in" }));
                    NextLogin = null;
                    return "";
                case "doLogout": Answer("onLogoutSuccess", "{\"MFCBType\":\"6\",\"msg\":\"logout\"}"); return "";
                case "doPay":
                    var r = NextPay; NextPay = null;
                    if (r == "success") Answer("onPaySuccess", "{\"orderId\":\"" + Guid.NewGuid().ToString("N") + "\",\"msg\":\"success\"}");
                    else Answer(r == "complete" ? "onPayComplete" : r == "fail" ? "onPayFail" : "onPayCancel", "{\"msg\":\"" + (r ?? "cancel") + "\"}");
                    return "";
                case "doNewUserEvent": case "doLogEvent": case "doUpdateUserInfo": return "";
                case "openBaiduMap": case "closeBaiduMap": case "addMapAnnotation": return null;
            }
            return base.Call(m, a);
        }
    }

    // Copies an image into the gallery folder and answers the listener's OnSave with "1" (or "0" when it cannot).
    public sealed class GalleryPlugin : JavaObject
    {
        public static string Folder => Application.persistentDataPath + "/Gallery";
        string listener;
        internal override object Call(string m, object[] a)
        {
            if (m == "setListener") { listener = (string)a[0]; return null; }
            if (m != "saveImageToGallery") return base.Call(m, a);
            var ok = "0";
            try
            {
                var src = (string)a[0];
                Directory.CreateDirectory(Folder);
                File.Copy(src, Path.Combine(Folder, Path.GetFileName(src)), true);
                ok = "1";
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is ArgumentException) { Debug.LogWarning("saveImageToGallery: " + e.Message); }
            Java.Send(listener, "OnSave", ok);
            return null;
        }
    }
}
