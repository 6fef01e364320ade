// Stand-in for Unity UI's Image, RawImage and Text graphics (each builds its quads).
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}

namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public enum Type { Simple, Sliced, Tiled, Filled }
        Sprite m_Sprite, m_OverrideSprite;
        Type m_Type;
        bool m_PreserveAspect;
        float m_FillAmount = 1;

        public Sprite sprite { get => m_Sprite; set { if (m_Sprite == value) return; m_Sprite = value; SetAllDirty(); } }
        public Sprite overrideSprite { get => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; set { if (m_OverrideSprite == value) return; m_OverrideSprite = value; SetAllDirty(); } }
        public Type type { get => m_Type; set { if (m_Type == value) return; m_Type = value; SetVerticesDirty(); } }
        public bool preserveAspect { get => m_PreserveAspect; set { if (m_PreserveAspect == value) return; m_PreserveAspect = value; SetVerticesDirty(); } }
        // Filled images are cut from the left by fillAmount.
        public float fillAmount { get => m_FillAmount; set { value = Mathf.Clamp01(value); if (m_FillAmount == value) return; m_FillAmount = value; SetVerticesDirty(); } }
        public override Texture mainTexture => overrideSprite != null ? overrideSprite.texture : s_WhiteTexture;

        // Size of the sprite at 100 pixels per unit, anchors collapsed.
        public void SetNativeSize()
        {
            var s = overrideSprite;
            if (s == null) return;
            var rt = rectTransform;
            rt.anchorMax = rt.anchorMin;
            // The canvas's reference pixels per unit is fixed at 100 here, where Unity reads it
            // from the parent Canvas; a 64-pixel sprite at 50 pixels per unit becomes 128 units
            // wide.
            rt.sizeDelta = s.rect.size * (100f / s.pixelsPerUnit);
            SetAllDirty();
        }

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            var s = overrideSprite;
            var r = rectTransform.rect;
            var uv = new Rect(0, 0, 1, 1);
            if (s != null)
            {
                var t = s.textureRect; float w = s.texture != null ? s.texture.width : t.width, h = s.texture != null ? s.texture.height : t.height;
                uv = new Rect(t.x / w, t.y / h, t.width / w, t.height / h);
                if (m_PreserveAspect && t.height > 0 && r.height > 0)
                {
                    float sa = t.width / t.height;
                    if (sa > r.width / r.height) { float oh = r.height; r.height = r.width / sa; r.y += (oh - r.height) * rectTransform.pivot.y; }
                    else { float ow = r.width; r.width = r.height * sa; r.x += (ow - r.width) * rectTransform.pivot.x; }
                }
            }
            // Sliced and Tiled are drawn as one plain quad here, where Unity stretches a sliced
            // sprite by its borders and repeats a tiled one; Filled ignores fill method and
            // origin.
            if (m_Type == Type.Filled)
            {
                if (m_FillAmount <= 0) return;
                r.width *= m_FillAmount; uv.width *= m_FillAmount;
            }
            Quad(vh, r, color, uv);
        }
    }

    public class RawImage : MaskableGraphic
    {
        Texture m_Texture;
        Rect m_UVRect = new Rect(0, 0, 1, 1);
        public Texture texture { get => m_Texture; set { if (m_Texture == value) return; m_Texture = value; SetVerticesDirty(); SetMaterialDirty(); } }
        public Rect uvRect { get => m_UVRect; set { if (m_UVRect == value) return; m_UVRect = value; SetVerticesDirty(); } }
        public override Texture mainTexture => m_Texture != null ? m_Texture : s_WhiteTexture;
        protected override void OnPopulateMesh(VertexHelper vh) { vh.Clear(); Quad(vh, rectTransform.rect, color, m_UVRect); }
    }

    // Lays glyphs out as quads: fontSize high, CJK characters fontSize wide, others half; rich-text color tags tint them.
    public class Text : MaskableGraphic
    {
        static readonly Regex tag = new Regex(@"\G<(/?)(b|i|size|color|material|quad)(=[^>]*)?>");
        string m_Text = "";
        Font m_Font;
        int m_FontSize = 14;
        TextAnchor m_Alignment;
        bool m_RichText = true;

        public virtual string text { get => m_Text; set { value = value ?? ""; if (m_Text == value) return; m_Text = value; SetVerticesDirty(); } }
        public Font font { get => m_Font; set { if (m_Font == value) return; m_Font = value; SetAllDirty(); } }
        public int fontSize { get => m_FontSize; set { if (m_FontSize == value) return; m_FontSize = value; SetVerticesDirty(); } }
        public TextAnchor alignment { get => m_Alignment; set { if (m_Alignment == value) return; m_Alignment = value; SetVerticesDirty(); } }
        public bool supportRichText { get => m_RichText; set { if (m_RichText == value) return; m_RichText = value; SetVerticesDirty(); } }

        // Called when the font's glyph texture was rebuilt.
        public void FontTextureChanged()
        {
            if (this == null || !IsActive()) return;
            SetAllDirty();
        }

        float Advance(char c) => c >= 0x2E80 ? m_FontSize : m_FontSize * 0.5f;

        protected override void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            if (m_Font == null) return;
            var lines = new List<List<KeyValuePair<char, Color>>> { new List<KeyValuePair<char, Color>>() };
            var colors = new Stack<Color>(); colors.Push(color);
            for (int i = 0; i < m_Text.Length; i++)
            {
                var m = m_RichText ? tag.Match(m_Text, i) : Match.Empty;
                if (m.Success)
                {
                    // Only color changes anything here; b, i, size, material and quad tags are
                    // removed with no effect, where Unity bolds, italicizes, resizes, changes
                    // material or places an image.
                    if (m.Groups[2].Value == "color")
                    {
                        if (m.Groups[1].Value == "/") { if (colors.Count > 1) colors.Pop(); }
                        else colors.Push(m.Groups[3].Length > 1 && ColorUtility.TryParseHtmlString(m.Groups[3].Value.Substring(1).Trim('"'), out var c) ? c : colors.Peek());
                    }
                    i += m.Length - 1;
                }
                else if (m_Text[i] == '\n') lines.Add(new List<KeyValuePair<char, Color>>());
                else lines[lines.Count - 1].Add(new KeyValuePair<char, Color>(m_Text[i], colors.Peek()));
            }
            var r = rectTransform.rect; int a = (int)m_Alignment; float lh = m_FontSize;
            float y = r.yMax - (r.height - lines.Count * lh) * (a / 3) / 2f;
            foreach (var line in lines)
            {
                float w = 0; foreach (var g in line) w += Advance(g.Key);
                float x = r.xMin + (r.width - w) * (a % 3) / 2f;
                foreach (var g in line)
                {
                    if (!char.IsWhiteSpace(g.Key)) Quad(vh, new Rect(x, y - lh, Advance(g.Key), lh), g.Value, new Rect(0, 0, 1, 1));
                    x += Advance(g.Key);
                }
                y -= lh;
            }
        }
    }
}
