// Stand-in for Unity's Transform and RectTransform: hierarchy, local/world pose, UI rect layout.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's Transform tree: each node keeps a local pose and a child list, and world
    /// values come from walking up through parents. RectTransform derives its local position from
    /// anchors, pivot and the parent's rect.
    /// </summary>
    public enum Space { World, Self }

    public class Transform : Component, IEnumerable
    {
        internal Vector3 lp, ls = Vector3.one;
        internal Quaternion lr = Quaternion.identity;
        internal Transform p;
        internal List<Transform> kids = new List<Transform>();
        internal Transform() { }

        internal virtual Vector3 LP { get => lp; set => lp = value; }
        internal virtual void CopyFrom(Transform s) { lp = s.lp; lr = s.lr; ls = s.ls; }
        internal static void MakeRect(GameObject g)
        {
            var o = g.transform; var n = new RectTransform { go = g, p = o.p, kids = o.kids };
            n.CopyFrom(o);
            if (o.p != null) o.p.kids[o.p.kids.IndexOf(o)] = n;
            foreach (var k in n.kids) k.p = n;
            g.comps[0] = n; o.dead = true;
        }

        public Transform parent { get => p; set => SetParent(value); }
        public void SetParent(Transform parent) => SetParent(parent, true);
        public void SetParent(Transform np, bool worldPositionStays)
        {
            if (ReferenceEquals(np, p)) return;
            for (var x = np; x != null; x = x.p) if (x == this) { Debug.LogError("Cannot make a Transform a child of itself"); return; }
            Vector3 wp = position, ws = lossyScale; Quaternion wr = rotation;
            bool was = gameObject.activeInHierarchy;
            p?.kids.Remove(this); p = np; np?.kids.Add(this);
            if (worldPositionStays) { position = wp; rotation = wr; localScale = Div(ws, np != null ? np.lossyScale : Vector3.one); }
            if (was != gameObject.activeInHierarchy) Host.ActiveChanged(gameObject);
        }
        public Transform root { get { var t = this; while (t.p != null) t = t.p; return t; } }
        public int childCount => kids.Count;
        public Transform GetChild(int i) => kids[i];
        public IEnumerator GetEnumerator() => kids.ToArray().GetEnumerator();
        public Transform Find(string path)
        {
            var t = this;
            foreach (var n in path.Split('/'))
            {
                t = t.kids.Find(k => k.name == n);
                if (t == null) return null;
            }
            return t;
        }
        public Transform FindChild(string path) => Find(path);
        public bool IsChildOf(Transform t) { for (var x = this; x != null; x = x.p) if (x == t) return true; return false; }
        /// <summary>
        /// Roots always report 0 and ignore reordering; Unity orders root objects within their
        /// scene.
        /// </summary>
        public int GetSiblingIndex() => p != null ? p.kids.IndexOf(this) : 0;
        public void SetSiblingIndex(int i)
        {
            if (p == null) return;
            p.kids.Remove(this); p.kids.Insert(Mathf.Clamp(i, 0, p.kids.Count), this);
        }
        public void SetAsFirstSibling() => SetSiblingIndex(0);
        public void SetAsLastSibling() => SetSiblingIndex(int.MaxValue);
        public void DetachChildren() { foreach (var k in kids.ToArray()) k.SetParent(null); }

        public Vector3 localPosition { get => LP; set => LP = value; }
        public Quaternion localRotation { get => lr; set => lr = value.normalized; }
        public Vector3 localScale { get => ls; set => ls = value; }
        public Vector3 localEulerAngles { get => lr.eulerAngles; set => lr = Quaternion.Euler(value); }
        public Vector3 position { get => p == null ? LP : p.TransformPoint(LP); set => LP = p == null ? value : p.InverseTransformPoint(value); }
        public Quaternion rotation { get => p == null ? lr : p.rotation * lr; set => localRotation = p == null ? value : Quaternion.Inverse(p.rotation) * value; }
        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 lossyScale => p == null ? ls : Vector3.Scale(p.lossyScale, ls);
        public Vector3 forward { get => rotation * Vector3.forward; set => rotation = Quaternion.LookRotation(value); }
        public Vector3 right { get => rotation * Vector3.right; set => rotation = Quaternion.FromToRotation(Vector3.right, value); }
        public Vector3 up { get => rotation * Vector3.up; set => rotation = Quaternion.FromToRotation(Vector3.up, value); }
        public Matrix4x4 localToWorldMatrix => p == null ? Matrix4x4.TRS(LP, lr, ls) : p.localToWorldMatrix * Matrix4x4.TRS(LP, lr, ls);
        public Matrix4x4 worldToLocalMatrix => localToWorldMatrix.inverse;

        static Vector3 Div(Vector3 a, Vector3 b) => new Vector3(b.x == 0 ? 0 : a.x / b.x, b.y == 0 ? 0 : a.y / b.y, b.z == 0 ? 0 : a.z / b.z);
        public Vector3 TransformPoint(Vector3 v) { v = LP + lr * Vector3.Scale(ls, v); return p == null ? v : p.TransformPoint(v); }
        public Vector3 TransformPoint(float x, float y, float z) => TransformPoint(new Vector3(x, y, z));
        public Vector3 InverseTransformPoint(Vector3 v) { if (p != null) v = p.InverseTransformPoint(v); return Div(Quaternion.Inverse(lr) * (v - LP), ls); }
        public Vector3 InverseTransformPoint(float x, float y, float z) => InverseTransformPoint(new Vector3(x, y, z));
        public Vector3 TransformDirection(Vector3 d) => rotation * d;
        public Vector3 InverseTransformDirection(Vector3 d) => Quaternion.Inverse(rotation) * d;

        public void Translate(Vector3 v, Space relativeTo = Space.Self) => position += relativeTo == Space.Self ? TransformDirection(v) : v;
        public void Translate(float x, float y, float z, Space relativeTo = Space.Self) => Translate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 eulers, Space relativeTo = Space.Self) => Turn(Quaternion.Euler(eulers), relativeTo);
        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self) => Rotate(new Vector3(x, y, z), relativeTo);
        public void Rotate(Vector3 axis, float angle, Space relativeTo = Space.Self) => Turn(Quaternion.AngleAxis(angle, axis), relativeTo);
        void Turn(Quaternion q, Space s) { if (s == Space.Self) localRotation = lr * q; else rotation = q * rotation; }
        public void LookAt(Transform target) => LookAt(target.position, Vector3.up);
        public void LookAt(Vector3 worldPosition) => LookAt(worldPosition, Vector3.up);
        public void LookAt(Vector3 worldPosition, Vector3 worldUp)
        {
            var d = worldPosition - position;
            if (d.sqrMagnitude > 1e-12f) rotation = Quaternion.LookRotation(d, worldUp);
        }
    }

    public sealed class RectTransform : Transform
    {
        public delegate void ReapplyDrivenProperties(RectTransform driven);
        public enum Axis { Horizontal, Vertical }
        public enum Edge { Left, Right, Top, Bottom }
        static readonly Vector2 half = new Vector2(0.5f, 0.5f);
        Vector2 amin = half, amax = half, piv = half, sd = new Vector2(100, 100), ap;

        internal override Vector3 LP { get { var a = ap + AnchorRef; return new Vector3(a.x, a.y, lp.z); } set { ap = (Vector2)value - AnchorRef; lp.z = value.z; } }
        internal override void CopyFrom(Transform s)
        {
            base.CopyFrom(s);
            if (s is RectTransform r) { amin = r.amin; amax = r.amax; piv = r.piv; sd = r.sd; ap = r.ap; } else LP = s.lp;
        }
        void Changed() { if (go != null && go.activeInHierarchy) Host.Send(go, "OnRectTransformDimensionsChange"); }
        public Vector2 anchorMin { get => amin; set { amin = value; Changed(); } }
        public Vector2 anchorMax { get => amax; set { amax = value; Changed(); } }
        public Vector2 pivot { get => piv; set => piv = value; }
        public Vector2 sizeDelta { get => sd; set { sd = value; Changed(); } }
        Vector2 ParentSize => p is RectTransform r ? r.rect.size : Vector2.zero;
        Vector2 AnchorRef
        {
            get
            {
                if (!(p is RectTransform r)) return Vector2.zero;
                var pr = r.rect;
                return pr.min + Vector2.Scale(pr.size, amin + Vector2.Scale(amax - amin, piv));
            }
        }
        public Rect rect
        {
            get
            {
                var s = Vector2.Scale(ParentSize, amax - amin) + sd;
                return new Rect(-piv.x * s.x, -piv.y * s.y, s.x, s.y);
            }
        }
        public Vector2 anchoredPosition { get => ap; set => ap = value; }
        public Vector3 anchoredPosition3D { get { var a = anchoredPosition; return new Vector3(a.x, a.y, lp.z); } set { anchoredPosition = value; lp.z = value.z; } }
        public Vector2 offsetMin
        {
            get => anchoredPosition - Vector2.Scale(sd, piv);
            set { var d = value - offsetMin; sizeDelta -= d; anchoredPosition += Vector2.Scale(d, Vector2.one - piv); }
        }
        public Vector2 offsetMax
        {
            get => anchoredPosition + Vector2.Scale(sd, Vector2.one - piv);
            set { var d = value - offsetMax; sizeDelta += d; anchoredPosition += Vector2.Scale(d, piv); }
        }
        public void SetSizeWithCurrentAnchors(Axis axis, float size)
        {
            int i = (int)axis; var s = sd; s[i] = size - ParentSize[i] * (amax[i] - amin[i]); sizeDelta = s;
        }
        public void GetLocalCorners(Vector3[] c)
        {
            var r = rect;
            c[0] = new Vector3(r.xMin, r.yMin); c[1] = new Vector3(r.xMin, r.yMax); c[2] = new Vector3(r.xMax, r.yMax); c[3] = new Vector3(r.xMax, r.yMin);
        }
        public void GetWorldCorners(Vector3[] c)
        {
            GetLocalCorners(c);
            for (int i = 0; i < 4; i++) c[i] = TransformPoint(c[i]);
        }
    }
}
