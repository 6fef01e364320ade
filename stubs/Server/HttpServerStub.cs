// Stands in for the HTTP servers: the HTTP DNS, the login and pay servers' .php endpoints and the asset server's files.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ServerStub
{
    public class HttpRequestRecord
    {
        public string Method;
        public string Path;
        public Dictionary<string, string> Fields;
    }

    /// <summary>A minimal HTTP/1.1 server on 127.0.0.1: one request per connection.</summary>
    public class HttpServerStub
    {
        readonly string _files;
        readonly List<HttpRequestRecord> _log = new List<HttpRequestRecord>();
        TcpListener _listener;

        /// <summary>The check server's rule for IAP receipts: every one FAILs unless a test sets another.</summary>
        public Func<string, bool> ReceiptValid = r => false;

        public int Port { get; private set; }

        public HttpRequestRecord[] Requests
        {
            get { lock (_log) return _log.ToArray(); }
        }

        public HttpServerStub(string files = null)
        {
            _files = files;
        }

        /// <summary>Listens on 127.0.0.1:port (0 picks a free port, see Port).</summary>
        public void Start(int port)
        {
            _listener = Listen(port, Serve);
            Port = ((IPEndPoint)_listener.LocalEndpoint).Port;
        }

        /// <summary>Listens on 127.0.0.1:port and serves each client on its own thread.</summary>
        internal static TcpListener Listen(int port, Action<TcpClient> serve)
        {
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        var client = listener.AcceptTcpClient();
                        new Thread(() => serve(client)) { IsBackground = true }.Start();
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
            return listener;
        }

        public void Stop()
        {
            _listener.Stop();
        }

        void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    var stream = client.GetStream();
                    var lines = ReadHead(stream).Split(new[] { "\r\n" }, StringSplitOptions.None);
                    var request = lines[0].Split(' ');
                    int length = 0;
                    foreach (var line in lines.Skip(1))
                    {
                        int i = line.IndexOf(':');
                        string name = i < 0 ? "" : line.Substring(0, i).Trim().ToLowerInvariant(), value = line.Substring(i + 1).Trim();
                        if (name == "content-length") length = int.Parse(value);
                        if (name == "expect" && value.ToLowerInvariant() == "100-continue") Write(stream, "HTTP/1.1 100 Continue\r\n\r\n");
                    }
                    // The body is read only by Content-Length, so a chunked body, which HTTP/1.1
                    // allows, is left unread and its fields are lost.
                    var body = new byte[length];
                    for (int n = 0, r = 1; n < length && r > 0; n += r) r = stream.Read(body, n, length - n);

                    string target = request[1];
                    int q = target.IndexOf('?');
                    var fields = ParseForm(q < 0 ? "" : target.Substring(q + 1));
                    foreach (var pair in ParseForm(Encoding.UTF8.GetString(body))) fields[pair.Key] = pair.Value;
                    string path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
                    lock (_log) _log.Add(new HttpRequestRecord { Method = request[0], Path = path, Fields = fields });
                    Console.WriteLine("http " + request[0] + " " + path + " " + string.Join("&", fields.Select(f => f.Key + "=" + f.Value)));

                    int status = 200;
                    byte[] data = Answer(path, fields, ref status);
                    // Every answer closes the connection, where an HTTP/1.1 server keeps it open
                    // by default, and any status but 200 is labeled Not Found.
                    Write(stream, "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(data, 0, data.Length);
                }
                catch (Exception) { }
            }
        }

        byte[] Answer(string path, Dictionary<string, string> fields, ref int status)
        {
            string text;
            if (path == "/d")
            {
                text = fields.ContainsKey("dn") ? "127.0.0.1" : "";
            }
            else if (path == "/game_operation_analysis.php")
            {
                text = "OK";
            }
            else if (path == "/game_payback_IosIap.php")
            {
                text = Json(new Dictionary<string, string>
                {
                    { "order", Field(fields, "order") },
                    { "player_id", Field(fields, "player_id") },
                    { "state", ReceiptValid(Field(fields, "receipt")) ? "SUCCESS" : "FAIL" }
                });
            }
            else if (path.EndsWith(".php"))
            {
                text = Json(fields);
            }
            else
            {
                string file = _files == null || path.Contains("..") ? null : Path.Combine(_files, path.TrimStart('/'));
                if (file != null && File.Exists(file)) return File.ReadAllBytes(file);
                status = 404;
                text = "Not Found";
            }
            return Encoding.UTF8.GetBytes(text);
        }

        static string Field(Dictionary<string, string> fields, string name)
        {
            string value;
            return fields.TryGetValue(name, out value) ? value : "";
        }

        static string ReadHead(Stream stream)
        {
            var head = new List<byte>();
            while (head.Count < 4 || head[head.Count - 4] != '\r' || head[head.Count - 3] != '\n' || head[head.Count - 2] != '\r' || head[head.Count - 1] != '\n')
            {
                int b = stream.ReadByte();
                if (b < 0) throw new IOException("closed");
                head.Add((byte)b);
            }
            return Encoding.UTF8.GetString(head.ToArray(), 0, head.Count - 4);
        }

        static void Write(Stream stream, string text)
        {
            var bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        static Dictionary<string, string> ParseForm(string form)
        {
            var fields = new Dictionary<string, string>();
            foreach (var pair in form.Split('&').Where(p => p != ""))
            {
                int i = pair.IndexOf('=');
                string name = i < 0 ? pair : pair.Substring(0, i), value = i < 0 ? "" : pair.Substring(i + 1);
                fields[Unescape(name)] = Unescape(value);
            }
            return fields;
        }

        static string Unescape(string s)
        {
            return Uri.UnescapeDataString(s.Replace('+', ' '));
        }

        static string Json(Dictionary<string, string> fields)
        {
            return "{" + string.Join(",", fields.Select(p => Quote(p.Key) + ":" + Quote(p.Value))) + "}";
        }

        static string Quote(string s)
        {
            var sb = new StringBuilder("\"");
            foreach (char c in s)
            {
                if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                else if (c < ' ') sb.AppendFormat("\\u{0:x4}", (int)c);
                else sb.Append(c);
            }
            return sb.Append('"').ToString();
        }
    }
}
