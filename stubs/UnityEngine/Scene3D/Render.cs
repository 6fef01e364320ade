// Stand-in for Unity's rendering data: Light, Renderer, Material, Shader, RenderTexture, RenderSettings, ColorUtility.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// Has no members, whereas Unity's Light has type, color, intensity and range.
    /// </summary>
    public sealed class Light : Behaviour { }

    public class Renderer : Component
    {
        Material[] shared = new Material[0];
        bool instanced;
        public bool enabled { get; set; } = true;
        public Material sharedMaterial { get => shared.Length > 0 ? shared[0] : null; set => sharedMaterials = new[] { value }; }
        public Material[] sharedMaterials { get => (Material[])shared.Clone(); set { shared = (Material[])value.Clone(); instanced = false; } }
        // Reading material(s) gives this renderer its own copies, as in Unity.
        public Material material { get { Own(); return sharedMaterial; } set => sharedMaterial = value; }
        public Material[] materials { get { Own(); return sharedMaterials; } set => sharedMaterials = value; }
        void Own() { if (!instanced) { instanced = true; shared = Array.ConvertAll(shared, m => m == null ? null : new Material(m) { name = m.name + " (Instance)" }); } }
        // The mesh's box (a unit cube unless set); bounds is its world-space box.
        public Bounds localBounds { get; set; } = new Bounds(Vector3.zero, Vector3.one);
        public Bounds bounds => Physics.ToWorld(transform, localBounds);
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public sealed class Shader : Object
    {
        static readonly Dictionary<string, Shader> found = new Dictionary<string, Shader>();
        /// <summary>
        /// Any name gives a shader, made on first request and reused after that; Unity returns null
        /// for a name it cannot find.
        /// </summary>
        public static Shader Find(string name) { if (!found.TryGetValue(name, out var s)) found[name] = s = new Shader { name = name }; return s; }
    }

    public class Material : Object
    {
        public Shader shader { get; set; }
        public Color color { get; set; } = Color.white;
        public Material(Shader shader) { this.shader = shader; name = shader != null ? shader.name : ""; }
        /// <summary>
        /// Copies only shader, color and name; Unity's copy constructor copies all of the source's
        /// properties.
        /// </summary>
        public Material(Material source) { shader = source.shader; color = source.color; name = source.name; }
    }

    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1, ARGBHalf = 2, Shadowmap = 3, RGB565 = 4, ARGB4444 = 5, ARGB1555 = 6, Default = 7, ARGB2101010 = 8, DefaultHDR = 9, ARGBFloat = 11, RGFloat = 12, RGHalf = 13, RFloat = 14, RHalf = 15, R8 = 16 }

    // Pixels stay blank: nothing is drawn into it.
    public class RenderTexture : Texture
    {
        bool created;
        public RenderTexture(int width, int height, int depth) : this(width, height, depth, RenderTextureFormat.Default) { }
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format) { this.width = width; this.height = height; this.depth = depth; this.format = format; }
        public static RenderTexture active { get; set; }
        public int depth { get; set; }
        public RenderTextureFormat format { get; set; }
        public int antiAliasing { get; set; } = 1;
        /// <summary>
        /// Only sets a flag; Unity allocates the texture here and returns false if that fails.
        /// </summary>
        public bool Create() => created = true;
        public void Release() => created = false;
        public bool IsCreated() => created;
    }

    public sealed class RenderSettings : Object
    {
        public static bool fog { get; set; }
    }

    public static class ColorUtility
    {
        static readonly Dictionary<string, string> names = new Dictionary<string, string>();
        static ColorUtility()
        {
            foreach (var p in "red:FF0000 cyan:00FFFF blue:0000FF darkblue:0000A0 lightblue:ADD8E6 purple:800080 yellow:FFFF00 lime:00FF00 fuchsia:FF00FF white:FFFFFF silver:C0C0C0 grey:808080 black:000000 orange:FFA500 brown:A52A2A maroon:800000 green:008000 olive:808000 navy:000080 teal:008080 aqua:00FFFF magenta:FF00FF".Split(' '))
                names[p.Split(':')[0]] = p.Split(':')[1];
        }
        // "#RGB", "#RGBA", "#RRGGBB", "#RRGGBBAA" or a color name.
        public static bool TryParseHtmlString(string htmlString, out Color color)
        {
            color = new Color(0, 0, 0, 1);
            if (string.IsNullOrEmpty(htmlString)) return false;
            string h;
            if (htmlString[0] == '#') h = htmlString.Substring(1);
            else if (!names.TryGetValue(htmlString.ToLowerInvariant(), out h)) return false;
            if (h.Length == 3 || h.Length == 4) { var s = ""; foreach (var ch in h) s += new string(ch, 2); h = s; }
            if (h.Length != 6 && h.Length != 8 || !uint.TryParse(h, NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out var v)) return false;
            if (h.Length == 6) v = v << 8 | 0xFF;
            color = new Color32((byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v);
            return true;
        }
        public static string ToHtmlStringRGB(Color color) { Color32 c = color; return c.r.ToString("X2") + c.g.ToString("X2") + c.b.ToString("X2"); }
        public static string ToHtmlStringRGBA(Color color) { Color32 c = color; return ToHtmlStringRGB(color) + c.a.ToString("X2"); }
    }
}
