// Stand-in for Unity UI's Graphic/MaskableGraphic, mesh building (VertexHelper, UIVertex, mesh effects) and masking.
using System;
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine
{
    // Holds what a Graphic hands to the renderer: tint (cross-faded over time), material, texture and clipping.
    public sealed class CanvasRenderer : Component
    {
        Color from = Color.white, to = Color.white; float t0, dur;
        Material mat;
        public Texture mainTexture { get; private set; }
        public bool cull { get; set; }
        public bool hasRectClipping { get; private set; }
        public Rect clipRect { get; private set; }
        public Color GetColor() => dur <= 0 ? to : Color.Lerp(from, to, (Time.unscaledTime - t0) / dur);
        public void SetColor(Color color) { from = to = color; dur = 0; }
        internal void Fade(Color color, float duration) { from = GetColor(); to = color; t0 = Time.unscaledTime; dur = duration; }
        public Material GetMaterial() => mat;
        public void SetMaterial(Material material, Texture texture) { mat = material; mainTexture = texture; }
        public void EnableRectClipping(Rect rect) { clipRect = rect; hasRectClipping = true; }
        public void DisableRectClipping() => hasRectClipping = false;
    }
}

namespace UnityEngine.UI
{
    public struct UIVertex
    {
        public Vector3 position;
        public Color32 color;
        public Vector2 uv0;
        /// <summary>
        /// Only position, color and uv0; Unity's UIVertex also has normal, tangent and further UV
        /// channels.
        /// </summary>
        public static UIVertex simpleVert = new UIVertex { color = new Color32(255, 255, 255, 255) };
    }

    // Keeps the vertices and triangle indices of a UI mesh.
    public class VertexHelper
    {
        readonly List<UIVertex> verts = new List<UIVertex>();
        readonly List<int> tris = new List<int>();
        public int currentVertCount => verts.Count;
        public void Clear() { verts.Clear(); tris.Clear(); }
        public void PopulateUIVertex(ref UIVertex vertex, int i) => vertex = verts[i];
        public void SetUIVertex(UIVertex vertex, int i) => verts[i] = vertex;
        public void AddVert(Vector3 position, Color32 color, Vector2 uv0)
        {
            var v = UIVertex.simpleVert; v.position = position; v.color = color; v.uv0 = uv0; verts.Add(v);
        }
        public void AddTriangle(int a, int b, int c) { tris.Add(a); tris.Add(b); tris.Add(c); }
        public void AddUIVertexQuad(UIVertex[] quad)
        {
            int s = verts.Count; verts.AddRange(quad);
            AddTriangle(s, s + 1, s + 2); AddTriangle(s + 2, s + 3, s);
        }
        public void AddUIVertexStream(List<UIVertex> vertices, List<int> indices) { verts.AddRange(vertices); tris.AddRange(indices); }
        public void AddUIVertexTriangleStream(List<UIVertex> vertices)
        {
            int s = verts.Count; verts.AddRange(vertices);
            for (int i = 0; i < vertices.Count; i++) tris.Add(s + i);
        }
        // One vertex per index: the triangle list.
        public void GetUIVertexStream(List<UIVertex> stream) { stream.Clear(); foreach (var i in tris) stream.Add(verts[i]); }
    }

    public interface IMeshModifier { void ModifyMesh(VertexHelper verts); }
    public interface IClippable
    {
        GameObject gameObject { get; }
        RectTransform rectTransform { get; }
        void RecalculateClipping();
        void Cull(Rect clipRect, bool validRect);
        void SetClipRect(Rect value, bool validRect);
    }
    public interface IMaskable { void RecalculateMasking(); }

    [RequireComponent(typeof(RectTransform), typeof(CanvasRenderer))]
    public abstract class Graphic : UIBehaviour
    {
        static Material s_DefaultUI;
        static Texture2D white;
        protected static Texture2D s_WhiteTexture
        {
            get
            {
                if (white == null) { white = new Texture2D(4, 4) { name = "UnityWhite" }; var p = new Color32[16]; for (int i = 0; i < 16; i++) p[i] = new Color32(255, 255, 255, 255); white.SetPixels32(p); }
                return white;
            }
        }
        static readonly List<Graphic> dirty = new List<Graphic>();
        readonly VertexHelper built = new VertexHelper();
        bool vertsDirty, matDirty;
        Color m_Color = Color.white;
        protected Material m_Material;

        public virtual Color color { get => m_Color; set { if (m_Color.Equals(value)) return; m_Color = value; SetVerticesDirty(); } }
        public bool raycastTarget { get; set; } = true;
        public virtual Material defaultMaterial => s_DefaultUI ?? (s_DefaultUI = new Material(Shader.Find("UI/Default")));
        public virtual Material material { get => m_Material != null ? m_Material : defaultMaterial; set { if (m_Material == value) return; m_Material = value; SetMaterialDirty(); } }
        public virtual Texture mainTexture => s_WhiteTexture;
        public RectTransform rectTransform => transform as RectTransform;
        public CanvasRenderer canvasRenderer => GetComponent<CanvasRenderer>() ?? gameObject.AddComponent<CanvasRenderer>();
        protected bool useLegacyMeshGeneration { get; set; } = true;
        // The mesh as last built (rebuilt first if dirty).
        public VertexHelper mesh { get { if (vertsDirty) UpdateGeometry(); return built; } }

        public virtual void SetAllDirty() { SetVerticesDirty(); SetMaterialDirty(); }
        public virtual void SetVerticesDirty() { if (!IsActive()) return; vertsDirty = true; Queue(); }
        public virtual void SetMaterialDirty() { if (!IsActive()) return; matDirty = true; Queue(); }
        void Queue() { if (!dirty.Contains(this)) dirty.Add(this); Host.EveryFrame(Step); }

        // Runs after LateUpdate each frame: clipping, then the rebuild of every dirtied graphic.
        internal static void Step()
        {
            RectMask2D.ClipAll();
            var a = dirty.ToArray(); dirty.Clear();
            foreach (var g in a)
                if (g != null)
                {
                    if (g.vertsDirty) g.UpdateGeometry();
                    if (g.matDirty) g.UpdateMaterial();
                }
        }

        protected virtual void UpdateGeometry()
        {
            vertsDirty = false; built.Clear();
            OnPopulateMesh(built);
            foreach (var m in GetComponents<IMeshModifier>()) m.ModifyMesh(built);
        }
        /// <summary>
        /// Hands the material over as it is; Unity first passes it through the object's material
        /// modifiers, which is where a Mask makes its stencil material, so no stencil material is
        /// made here.
        /// </summary>
        protected virtual void UpdateMaterial() { matDirty = false; if (IsActive()) canvasRenderer.SetMaterial(material, mainTexture); }

        protected virtual void OnPopulateMesh(VertexHelper vh)
        {
            vh.Clear();
            Quad(vh, rectTransform.rect, color, new Rect(0, 0, 1, 1));
        }
        internal static void Quad(VertexHelper vh, Rect r, Color32 c, Rect uv)
        {
            int s = vh.currentVertCount;
            vh.AddVert(new Vector3(r.xMin, r.yMin), c, new Vector2(uv.xMin, uv.yMin));
            vh.AddVert(new Vector3(r.xMin, r.yMax), c, new Vector2(uv.xMin, uv.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMax), c, new Vector2(uv.xMax, uv.yMax));
            vh.AddVert(new Vector3(r.xMax, r.yMin), c, new Vector2(uv.xMax, uv.yMin));
            vh.AddTriangle(s, s + 1, s + 2); vh.AddTriangle(s + 2, s + 3, s);
        }

        public virtual void CrossFadeColor(Color targetColor, float duration, bool ignoreTimeScale, bool useAlpha)
        {
            if (!useAlpha) targetColor.a = canvasRenderer.GetColor().a;
            // ignoreTimeScale is ignored and the fade always runs on unscaled time; Unity uses
            // scaled time when it is false.
            canvasRenderer.Fade(targetColor, duration);
        }

        protected override void OnEnable() { base.OnEnable(); SetAllDirty(); }
        protected override void OnDisable() { dirty.Remove(this); base.OnDisable(); }
        protected override void OnRectTransformDimensionsChange() { if (gameObject.activeInHierarchy) SetVerticesDirty(); }

        // The rect in the space of the root canvas (world space when there is none).
        internal static Rect CanvasRect(RectTransform rt)
        {
            var c = new Vector3[4]; rt.GetWorldCorners(c);
            var root = rt.GetComponentInParent<Canvas>()?.rootCanvas?.transform;
            for (int i = 0; i < 4; i++) if (root != null) c[i] = root.InverseTransformPoint(c[i]);
            return Rect.MinMaxRect(Mathf.Min(c[0].x, c[2].x), Mathf.Min(c[0].y, c[2].y), Mathf.Max(c[0].x, c[2].x), Mathf.Max(c[0].y, c[2].y));
        }
    }

    public abstract class MaskableGraphic : Graphic, IClippable, IMaskable
    {
        protected bool m_ShouldRecalculateStencil = true;
        [NonSerialized] RectMask2D parentMask;
        public bool maskable { get; set; } = true;

        protected override void OnEnable() { base.OnEnable(); m_ShouldRecalculateStencil = true; UpdateClipParent(); SetMaterialDirty(); }
        protected override void OnDisable() { base.OnDisable(); m_ShouldRecalculateStencil = true; UpdateClipParent(); }
        void UpdateClipParent()
        {
            var n = maskable && IsActive() ? MaskUtilities.GetRectMaskForClippable(this) : null;
            if (parentMask != null && n != parentMask) parentMask.RemoveClippable(this);
            if (n != null) n.AddClippable(this);
            parentMask = n;
        }
        protected override void OnTransformParentChanged() { if (isActiveAndEnabled) UpdateClipParent(); }
        public virtual void RecalculateClipping() => UpdateClipParent();
        public virtual void RecalculateMasking() { m_ShouldRecalculateStencil = true; SetMaterialDirty(); }
        /// <summary>
        /// An invalid rect leaves the graphic unculled here, whereas Unity culls it. Unity also
        /// counts an inverted rect as overlapping, which Rect.Overlaps without that flag does not.
        /// </summary>
        public virtual void Cull(Rect clipRect, bool validRect) => canvasRenderer.cull = validRect && !clipRect.Overlaps(CanvasRect(rectTransform));
        public virtual void SetClipRect(Rect clipRect, bool validRect)
        {
            if (validRect) canvasRenderer.EnableRectClipping(clipRect); else canvasRenderer.DisableRectClipping();
        }
    }

    public abstract class BaseMeshEffect : UIBehaviour, IMeshModifier
    {
        protected Graphic graphic => GetComponent<Graphic>();
        protected override void OnEnable() { if (graphic != null) graphic.SetVerticesDirty(); }
        protected override void OnDisable() { if (graphic != null) graphic.SetVerticesDirty(); }
        public abstract void ModifyMesh(VertexHelper vh);
    }

    public class MaskUtilities
    {
        public static void NotifyStencilStateChanged(Component mask)
        {
            foreach (var m in mask.GetComponentsInChildren<IMaskable>()) if (((Component)m).gameObject != mask.gameObject) m.RecalculateMasking();
        }
        public static void Notify2DMaskStateChanged(Component mask)
        {
            foreach (var c in mask.GetComponentsInChildren<IClippable>()) if (c.gameObject != mask.gameObject) c.RecalculateClipping();
        }
        public static RectMask2D GetRectMaskForClippable(IClippable clippable)
        {
            foreach (var m in clippable.rectTransform.GetComponentsInParent<RectMask2D>())
                if (m.gameObject != clippable.gameObject && m.IsActive()) return m;
            return null;
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour
    {
        /// <summary>
        /// Only dirties the graphic and tells maskable children; Unity's Mask also builds the
        /// stencil material that hides children outside its graphic, and this class does not.
        /// </summary>
        protected override void OnEnable() { var g = GetComponent<Graphic>(); if (g != null) g.SetMaterialDirty(); MaskUtilities.NotifyStencilStateChanged(this); }
        protected override void OnDisable() { var g = GetComponent<Graphic>(); if (g != null) g.SetMaterialDirty(); MaskUtilities.NotifyStencilStateChanged(this); }
    }

    // Clips the graphics registered with it to its rect, each frame.
    [RequireComponent(typeof(RectTransform))]
    public class RectMask2D : UIBehaviour
    {
        static readonly List<RectMask2D> live = new List<RectMask2D>();
        readonly HashSet<IClippable> clippables = new HashSet<IClippable>();
        public RectTransform rectTransform => transform as RectTransform;
        public Rect canvasRect => Graphic.CanvasRect(rectTransform);
        public void AddClippable(IClippable clippable) { if (clippable != null) clippables.Add(clippable); }
        public void RemoveClippable(IClippable clippable) { if (clippable != null && clippables.Remove(clippable)) clippable.SetClipRect(new Rect(), false); }
        protected override void OnEnable() { live.Add(this); Host.EveryFrame(Graphic.Step); MaskUtilities.Notify2DMaskStateChanged(this); }
        protected override void OnDisable() { live.Remove(this); foreach (var c in new List<IClippable>(clippables)) RemoveClippable(c); MaskUtilities.Notify2DMaskStateChanged(this); }
        public virtual void PerformClipping()
        {
            var r = canvasRect;
            // Clips to this mask's own rect only; Unity intersects it with the rects of enclosing
            // RectMask2Ds and applies padding and softness.
            foreach (var c in clippables) { c.SetClipRect(r, true); c.Cull(r, true); }
        }
        internal static void ClipAll() { foreach (var m in live.ToArray()) if (m != null) m.PerformClipping(); }
    }
}
