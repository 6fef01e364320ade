// Stand-in for Unity's physics: box colliders, Physics.Raycast against them, trigger enter between overlapping boxes.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        public Collider() { Host.EveryFrame(Physics.Step); }
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
        public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
        internal virtual Bounds local => new Bounds();
        // World-space axis-aligned box around the collider.
        public Bounds bounds => Physics.ToWorld(transform, local);
    }

    public class BoxCollider : Collider
    {
        Vector3? m_Center, m_Size;
        // Fitted to the object's renderer when first read, as when added in Unity; else a unit box.
        void Fit() { if (m_Size != null) return; var r = GetComponent<Renderer>(); m_Center = r != null ? r.localBounds.center : Vector3.zero; m_Size = r != null ? r.localBounds.size : Vector3.one; }
        public Vector3 center { get { Fit(); return m_Center.Value; } set { Fit(); m_Center = value; } }
        public Vector3 size { get { Fit(); return m_Size.Value; } set { Fit(); m_Size = value; } }
        internal override Bounds local => new Bounds(center, size);
    }

    public class Rigidbody : Component { }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = ~IgnoreRaycastLayer, AllLayers = ~0;

        // Nearest enabled box on a layer in the mask hit by the ray within maxDistance (a box around the origin is not hit).
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
        {
            hitInfo = new RaycastHit();
            bool got = false;
            foreach (BoxCollider c in Object.FindObjectsOfType(typeof(BoxCollider)))
            {
                if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
                var t = c.transform; var o = t.InverseTransformPoint(ray.origin);
                var dir = t.InverseTransformPoint(ray.origin + ray.direction) - o;
                var b = c.local;
                if (b.Contains(o) || !b.IntersectRay(new Ray(o, dir), out float ld)) continue;
                var lp = o + dir.normalized * ld;
                var p = t.TransformPoint(lp);
                float d = Vector3.Distance(ray.origin, p);
                if (d > maxDistance || (got && d >= hitInfo.distance)) continue;
                // The face hit: the axis on which the point lies farthest out, relative to the box's extents.
                int ax = 0; var n = Vector3.zero;
                for (int i = 1; i < 3; i++) if (b.extents[i] - Mathf.Abs(lp[i] - b.center[i]) < b.extents[ax] - Mathf.Abs(lp[ax] - b.center[ax])) ax = i;
                n[ax] = lp[ax] < b.center[ax] ? -1 : 1;
                hitInfo = new RaycastHit { point = p, normal = t.TransformDirection(n).normalized, distance = d, collider = c };
                got = true;
            }
            return got;
        }

        internal static Bounds ToWorld(Transform t, Bounds b)
        {
            var w = new Bounds(t.TransformPoint(b.center), Vector3.zero);
            for (int i = 0; i < 8; i++)
                w.Encapsulate(t.TransformPoint(b.center + Vector3.Scale(b.extents, new Vector3((i & 1) * 2 - 1, (i & 2) - 1, (i & 4) / 2 - 1))));
            return w;
        }

        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        // Each frame: pairs that start overlapping, one a trigger and one with a Rigidbody (not the same), get OnTriggerEnter on both sides.
        internal static void Step()
        {
            var all = new List<Collider>();
            foreach (Collider c in Object.FindObjectsOfType(typeof(Collider))) if (c.enabled) all.Add(c);
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            for (int i = 0; i < all.Count; i++)
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i], b = all[j];
                    if (a.GetInstanceID() > b.GetInstanceID()) { var s = a; a = b; b = s; }
                    Rigidbody ra = a.attachedRigidbody, rb = b.attachedRigidbody;
                    if (!a.isTrigger && !b.isTrigger || ra == null && rb == null || ra == rb || !a.bounds.Intersects(b.bounds)) continue;
                    var k = (a, b);
                    now.Add(k);
                    if (!touching.Contains(k)) entered.Add(k);
                }
            touching = now;
            foreach (var (a, b) in entered)
            {
                if (a != null && b != null) a.SendMessage("OnTriggerEnter", b, SendMessageOptions.DontRequireReceiver);
                if (a != null && b != null) b.SendMessage("OnTriggerEnter", a, SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
