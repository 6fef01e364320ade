// Stand-in for Unity's WWW and WWWForm: real HTTP and file:// on a worker thread, done on a later frame.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Threading;

namespace UnityEngine
{
    public sealed class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? ""));
        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
        public byte[] data => Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => WWW.EscapeURL(f.Key) + "=" + WWW.EscapeURL(f.Value))));
        public Dictionary<string, string> headers => new Dictionary<string, string> { ["Content-Type"] = "application/x-www-form-urlencoded" };
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        readonly byte[] post;
        readonly Dictionary<string, string> head;
        volatile int doneFrame;
        volatile HttpWebRequest req;
        byte[] body = new byte[0];
        long length = -1, got;
        string err;
        AssetBundle bundle;

        public WWW(string url) : this(url, (byte[])null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }
        public WWW(string url, byte[] postData) : this(url, postData, null) { }
        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url; post = postData; head = headers;
            new Thread(Work) { IsBackground = true, Name = "WWW" }.Start();
        }

        public string url { get; }
        public bool isDone => doneFrame > 0 && Time.frameCount >= doneFrame;
        public override bool keepWaiting => !isDone;
        public float progress => isDone ? 1 : length > 0 ? (float)Interlocked.Read(ref got) / length : 0;
        public int bytesDownloaded => (int)Interlocked.Read(ref got);
        public string error => isDone ? err : null;
        public byte[] bytes => isDone ? body : new byte[0];
        public string text { get { var b = bytes; int o = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0; return Encoding.UTF8.GetString(b, o, b.Length - o); } }
        public AssetBundle assetBundle => bundle ?? (bundle = isDone && err == null ? AssetBundle.LoadFromMemory(body) : null);
        public void Dispose() { req?.Abort(); }

        public static string EscapeURL(string s) => Uri.EscapeDataString(s).Replace("%20", "+");
        public static string UnEscapeURL(string s) => Uri.UnescapeDataString(s.Replace('+', ' '));

        // UNITY_HOSTS="host[:port]=host:port,..." sends a request for the left address to the right one.
        internal static Uri Rewrite(Uri u)
        {
            foreach (var rule in (Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? "").Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                var lr = rule.Split('=');
                if (lr.Length != 2) continue;
                var from = lr[0].Trim().Split(':'); var to = lr[1].Trim().Split(':');
                if (!string.Equals(from[0], u.Host, StringComparison.OrdinalIgnoreCase) || (from.Length > 1 && from[1] != u.Port.ToString())) continue;
                return new UriBuilder(u) { Host = to[0], Port = to.Length > 1 ? int.Parse(to[1]) : u.Port }.Uri;
            }
            return u;
        }

        void Work()
        {
            try
            {
                var u = new Uri(url);
                if (u.IsFile)
                {
                    if (!File.Exists(u.LocalPath)) err = "Couldn't open file " + u.LocalPath;
                    else { body = File.ReadAllBytes(u.LocalPath); length = got = body.Length; }
                    return;
                }
                var to = Rewrite(u);
                // This machine reaches loopback only: any other address fails as an unreachable host.
                if (!to.IsLoopback) { err = "Cannot connect to destination host " + to.Host; return; }
                req = (HttpWebRequest)WebRequest.Create(to);
                if (head != null) foreach (var h in head) if (h.Key == "Content-Type") req.ContentType = h.Value; else req.Headers[h.Key] = h.Value;
                if (post != null)
                {
                    req.Method = "POST"; req.ContentLength = post.Length;
                    using (var s = req.GetRequestStream()) s.Write(post, 0, post.Length);
                }
                HttpWebResponse res;
                try { res = (HttpWebResponse)req.GetResponse(); }
                catch (WebException e) when (e.Response is HttpWebResponse r) { res = r; err = (int)r.StatusCode + " " + r.StatusDescription; }
                using (res)
                using (var s = res.GetResponseStream())
                {
                    length = res.ContentLength;
                    var ms = new MemoryStream(); var buf = new byte[16384]; int n;
                    while ((n = s.Read(buf, 0, buf.Length)) > 0) { ms.Write(buf, 0, n); Interlocked.Add(ref got, n); }
                    body = ms.ToArray();
                }
            }
            catch (Exception e) { err = e is WebException w && w.Status == WebExceptionStatus.RequestCanceled ? "Request aborted" : e.Message; }
            finally { doneFrame = Time.frameCount + 1; }
        }
    }
}
