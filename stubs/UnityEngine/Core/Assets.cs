// Stand-in for Unity's assets (TextAsset, textures, sprites, clips, prefabs), AssetBundle and Resources, in a plain text form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    // A bundle or Resources file is UTF-8 text: "@asset <name> <Type>" starts an asset, its content runs to the next such line.
    static class AssetText
    {
        static readonly Regex head = new Regex(@"^@asset[ \t]+(\S+)[ \t]+(\S+)[ \t]*\r?$", RegexOptions.Multiline);
        internal static string Text(byte[] b) => Encoding.UTF8.GetString(b).TrimStart('\uFEFF');
        internal static bool Is(string text) => head.IsMatch(text);
        internal static List<Object> Parse(string text)
        {
            var r = new List<Object>();
            var ms = head.Matches(text);
            for (int i = 0; i < ms.Count; i++)
            {
                var m = ms[i];
                int start = Math.Min(text.Length, m.Index + m.Length + 1), end = i + 1 < ms.Count ? ms[i + 1].Index : text.Length;
                var o = Make(m.Groups[1].Value, m.Groups[2].Value, text.Substring(start, Math.Max(0, end - start)));
                if (o != null) { o.name = m.Groups[1].Value; r.Add(o); }
            }
            return r;
        }
        static Object Make(string name, string type, string body)
        {
            var n = body.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            if (n.Length < 2 || !int.TryParse(n[0], out var w) || !int.TryParse(n[1], out var h)) w = h = 100;
            switch (type)
            {
                case "TextAsset": return new TextAsset(Encoding.UTF8.GetBytes(body));
                case "Texture": case "Texture2D": return new Texture2D(w, h);
                case "Sprite": var t = new Texture2D(w, h) { name = name }; return Sprite.Create(t, new Rect(0, 0, w, h), new Vector2(0.5f, 0.5f));
                case "AudioClip": var len = !float.TryParse(body.Trim(), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out var l) ? 1 : l; return AudioClip.Create(name, (int)(44100 * len), 1, 44100, false);
                case "GameObject": return Prefab(name, body);
                case "AssetBundleManifest": return new AssetBundleManifest(body);
            }
            var ty = TypeOf(type);
            if (ty == null || !typeof(Object).IsAssignableFrom(ty)) { Debug.LogError("Unknown asset type " + type); return null; }
            return (Object)Activator.CreateInstance(ty, true);
        }

        static GameObject Prefab(string name, string body)
        {
            var root = new GameObject(name, true);
            foreach (var line in body.Split('\n'))
            {
                int c = line.IndexOf(':');
                if (line.Trim().Length == 0 || c < 0) continue;
                var path = line.Substring(0, c).Trim().Trim('/');
                var g = root;
                if (path != "" && path != ".")
                    foreach (var part in path.Split('/'))
                    {
                        var k = g.transform.Find(part);
                        if (k == null)
                        {
                            var kg = new GameObject(part, true);
                            if (g.transform is RectTransform) kg.AddComponent(typeof(RectTransform));
                            k = kg.transform; k.SetParent(g.transform, false);
                        }
                        g = k.gameObject;
                    }
                foreach (var cn in line.Substring(c + 1).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0))
                {
                    var ct = TypeOf(cn);
                    if (ct == null || !typeof(Component).IsAssignableFrom(ct)) Debug.LogError("Unknown component " + cn + " in prefab " + name);
                    else if (!g.comps.Any(x => x.GetType() == ct)) g.AddComponent(ct);
                }
            }
            return root;
        }

        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        internal static Type TypeOf(string n)
        {
            if (types.TryGetValue(n, out var t)) return t;
            var all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (System.Reflection.ReflectionTypeLoadException e) { return e.Types.Where(x => x != null).ToArray(); } }).ToArray();
            t = all.FirstOrDefault(x => x.FullName == n) ?? all.FirstOrDefault(x => x.Name == n && typeof(Object).IsAssignableFrom(x));
            if (t != null) types[n] = t;
            return t;
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        public TextAsset() : this(new byte[0]) { }
        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text)) { }
        internal TextAsset(byte[] b) { data = b; }
        public byte[] bytes => (byte[])data.Clone();
        public string text => Encoding.UTF8.GetString(data);
        public override string ToString() => text;
    }

    public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5, RGB565 = 7 }
    public enum FilterMode { Point, Bilinear, Trilinear }
    public enum TextureWrapMode { Repeat, Clamp }

    public class Texture : Object
    {
        internal Color32[] px;
        public virtual int width { get; set; }
        public virtual int height { get; set; }
        public FilterMode filterMode { get; set; } = FilterMode.Bilinear;
        public TextureWrapMode wrapMode { get; set; }
        internal Color32[] Pixels => px ?? (px = new Color32[width * height]);
    }

    public class Texture2D : Texture
    {
        public TextureFormat format { get; private set; }
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; this.format = format; }
        /// <summary>
        /// Out-of-range coordinates are always clamped here, whatever wrapMode is set to, unlike
        /// Unity, which repeats them when the wrap mode is Repeat.
        /// </summary>
        public Color GetPixel(int x, int y) => Pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) Pixels[y * width + x] = c; }
        public Color[] GetPixels() => Array.ConvertAll(Pixels, c => (Color)c);
        public Color32[] GetPixels32() => (Color32[])Pixels.Clone();
        public void SetPixels(Color[] colors) => px = Array.ConvertAll(colors, c => (Color32)c);
        public void SetPixels32(Color32[] colors) => px = (Color32[])colors.Clone();
        public void Apply() { } // no GPU copy to update
        public void Apply(bool updateMipmaps, bool makeNoLongerReadable = false) { }
        public bool Resize(int w, int h) { width = w; height = h; px = null; return true; }
        // Reads the active RenderTexture, else the screen (nothing is drawn there: black).
        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps = true)
        {
            var src = RenderTexture.active as object as Texture;
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                {
                    int sx = (int)source.x + x, sy = (int)source.y + y;
                    var c = src != null && sx < src.width && sy < src.height ? src.Pixels[sy * src.width + sx] : new Color32(0, 0, 0, 255);
                    if (destX + x < width && destY + y < height) Pixels[(destY + y) * width + destX + x] = c;
                }
        }
        public byte[] EncodeToJPG() => EncodeToJPG(75);
        public byte[] EncodeToJPG(int quality)
        {
            using (var bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            using (var ms = new MemoryStream())
            {
                var d = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
                var row = new byte[width * 4];
                for (int y = 0; y < height; y++)
                {
                    for (int x = 0; x < width; x++) { var c = Pixels[(height - 1 - y) * width + x]; row[x * 4] = c.b; row[x * 4 + 1] = c.g; row[x * 4 + 2] = c.r; row[x * 4 + 3] = 255; }
                    System.Runtime.InteropServices.Marshal.Copy(row, 0, d.Scan0 + y * d.Stride, row.Length);
                }
                bmp.UnlockBits(d);
                var enc = ImageCodecInfo.GetImageEncoders().First(e => e.FormatID == ImageFormat.Jpeg.Guid);
                var ps = new EncoderParameters(1) { Param = { [0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality) } };
                bmp.Save(ms, enc, ps);
                return ms.ToArray();
            }
        }
    }

    public enum SpriteMeshType { FullRect, Tight }
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public Rect textureRect => rect;
        public Vector2 pivot { get; private set; }
        public float pixelsPerUnit { get; private set; }
        public Vector4 border { get; private set; }
        public bool packed => false;
        public Bounds bounds => new Bounds(new Vector3((rect.width / 2 - pivot.x) / pixelsPerUnit, (rect.height / 2 - pivot.y) / pixelsPerUnit), new Vector3(rect.width / pixelsPerUnit, rect.height / pixelsPerUnit, 0));
        // The mesh: the rect's quad, or the outline OverrideGeometry gave (pixels from the rect's bottom-left).
        Vector2[] outline = { Vector2.zero, new Vector2(0, 1), Vector2.one, new Vector2(1, 0) };
        ushort[] tris = { 0, 1, 2, 2, 3, 0 };
        bool overridden;
        Vector2 Pixel(Vector2 o) => overridden ? o : Vector2.Scale(o, rect.size);
        public Vector2[] vertices => Array.ConvertAll(outline, o => (Pixel(o) - pivot) / pixelsPerUnit);
        public ushort[] triangles => (ushort[])tris.Clone();
        public Vector2[] uv => Array.ConvertAll(outline, o => { var p = Pixel(o) + rect.position; return new Vector2(p.x / texture.width, p.y / texture.height); });
        public void OverrideGeometry(Vector2[] vertices, ushort[] triangles) { outline = (Vector2[])vertices.Clone(); tris = (ushort[])triangles.Clone(); overridden = true; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit = 100, uint extrude = 0, SpriteMeshType meshType = SpriteMeshType.Tight, Vector4 border = default(Vector4)) =>
            new Sprite { texture = texture, rect = rect, pivot = Vector2.Scale(pivot, rect.size), pixelsPerUnit = pixelsPerUnit, border = border, name = texture?.name };
    }

    public class AudioClip : Object
    {
        public int samples { get; private set; }
        public int channels { get; private set; }
        public int frequency { get; private set; }
        public float length => frequency > 0 ? (float)samples / frequency : 0;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, samples = lengthSamples, channels = channels, frequency = frequency };
    }

    public class Font : Object
    {
        public delegate void FontTextureRebuildCallback();
        public static event Action<Font> textureRebuilt;
        readonly HashSet<char> glyphs = new HashSet<char>();
        // Characters not yet in the glyph texture rebuild it.
        public void RequestCharactersInTexture(string characters, int size = 0)
        {
            bool added = false;
            foreach (var c in characters) added |= glyphs.Add(c);
            if (added) textureRebuilt?.Invoke(this);
        }
        public Font() { }
        public Font(string name) { this.name = name; }
        public int fontSize { get; set; } = 14;
        public bool dynamic => true;
    }

    public class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> deps = new Dictionary<string, string[]>();
        internal AssetBundleManifest(string body)
        {
            foreach (var l in body.Split('\n'))
            {
                int c = l.IndexOf(':');
                if (c > 0) deps[l.Substring(0, c).Trim()] = l.Substring(c + 1).Split(new[] { ' ', '\t', '\r', ',' }, StringSplitOptions.RemoveEmptyEntries);
            }
        }
        public string[] GetAllAssetBundles() => deps.Keys.ToArray();
        public string[] GetDirectDependencies(string bundle) => deps.TryGetValue(bundle, out var d) ? (string[])d.Clone() : new string[0];
        public string[] GetAllDependencies(string bundle)
        {
            var r = new List<string>();
            void Add(string b) { foreach (var d in GetDirectDependencies(b)) if (d != bundle && !r.Contains(d)) { r.Add(d); Add(d); } }
            Add(bundle);
            return r.ToArray();
        }
    }

    public class AssetBundle : Object
    {
        List<Object> assets;
        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            var text = binary == null ? "" : AssetText.Text(binary);
            if (!AssetText.Is(text)) { Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'."); return null; }
            return new AssetBundle { assets = AssetText.Parse(text) };
        }
        /// <summary>
        /// The bundle is loaded at once and assetBundle is already set, unlike Unity, which loads
        /// in the background, although isDone still turns true only on the next frame.
        /// </summary>
        public static AssetBundleCreateRequest LoadFromMemoryAsync(byte[] binary) => new AssetBundleCreateRequest { assetBundle = LoadFromMemory(binary) };
        public static AssetBundle LoadFromFile(string path)
        {
            if (File.Exists(path)) { var b = LoadFromMemory(File.ReadAllBytes(path)); if (b != null) b.name = Path.GetFileName(path); return b; }
            Debug.LogError("Unable to open archive file: " + path); return null;
        }

        static bool Named(Object o, string n) =>
            string.Equals(o.name, n, StringComparison.OrdinalIgnoreCase) || string.Equals(o.name, Path.GetFileNameWithoutExtension(n), StringComparison.OrdinalIgnoreCase);
        List<Object> Assets { get { if (dead) throw new InvalidOperationException("AssetBundle was unloaded"); return assets; } }
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => (T)LoadAsset(name, typeof(T));
        public Object LoadAsset(string name, Type type) => Assets.FirstOrDefault(o => Named(o, name) && type.IsInstanceOfType(o) && Alive(o));
        public Object[] LoadAllAssets() => LoadAllAssets(typeof(Object));
        public T[] LoadAllAssets<T>() where T : Object => LoadAllAssets(typeof(T)).Cast<T>().ToArray();
        public Object[] LoadAllAssets(Type type) => Assets.Where(o => type.IsInstanceOfType(o) && Alive(o)).ToArray();
        public AssetBundleRequest LoadAllAssetsAsync() => LoadAllAssetsAsync(typeof(Object));
        public AssetBundleRequest LoadAllAssetsAsync<T>() => LoadAllAssetsAsync(typeof(T));
        public AssetBundleRequest LoadAllAssetsAsync(Type type) => new AssetBundleRequest { allAssets = LoadAllAssets(type) };
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects && assets != null) foreach (var o in assets) Host.DestroyNow(o);
            dead = true;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        internal int readyFrame = Time.frameCount + 1;
        public bool isDone => Time.frameCount >= readyFrame;
        public float progress => isDone ? 1 : 0.9f;
        public bool allowSceneActivation { get; set; } = true;
        public int priority { get; set; }
    }
    public class AssetBundleCreateRequest : AsyncOperation { public AssetBundle assetBundle { get; internal set; } }
    public class AssetBundleRequest : AsyncOperation
    {
        public Object[] allAssets { get; internal set; }
        public Object asset => allAssets.FirstOrDefault();
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, List<Object>> cache = new Dictionary<string, List<Object>>();
        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));
        public static Object Load(string path, Type type) => LoadAll(path).FirstOrDefault(o => type.IsInstanceOfType(o) && Object.Alive(o));
        static List<Object> LoadAll(string path)
        {
            var full = Application.dataPath + "/Resources/" + path;
            var dir = Path.GetDirectoryName(full);
            if (!Directory.Exists(dir)) return new List<Object>();
            var r = new List<Object>();
            foreach (var f in Directory.GetFiles(dir, Path.GetFileName(full) + ".*").Where(f => !f.EndsWith(".meta")).OrderBy(f => f))
            {
                if (!cache.TryGetValue(f, out var l))
                {
                    var b = File.ReadAllBytes(f); var text = AssetText.Text(b);
                    l = AssetText.Is(text) ? AssetText.Parse(text) : new List<Object> { new TextAsset(b) { name = Path.GetFileName(path) } };
                    cache[f] = l;
                }
                r.AddRange(l);
            }
            return r;
        }
        /// <summary>
        /// The whole cache is dropped here, so a later Load parses the file again and returns new
        /// objects, unlike Unity, which unloads only assets nothing references and keeps the
        /// objects still in use.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { cache.Clear(); return new AsyncOperation(); }
    }
}
