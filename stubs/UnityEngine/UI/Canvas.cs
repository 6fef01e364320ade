// Stand-in for Unity's Canvas, CanvasGroup and RectTransformUtility (screen/rect math).
namespace UnityEngine
{
    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }

    // A root screen-space canvas is sized to the screen over scaleFactor and placed where its camera (or the screen) sees it.
    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        RenderMode mode;
        Camera cam;
        float scale = 1;
        public RenderMode renderMode { get => mode; set { mode = value; Place(); } }
        public Camera worldCamera { get => cam; set { cam = value; Place(); } }
        public float planeDistance { get; set; } = 100;
        public float scaleFactor { get => scale; set { scale = value; Place(); } }
        public bool isRootCanvas => transform.parent == null || transform.parent.GetComponentInParent<Canvas>() == null;
        public Canvas rootCanvas { get { var c = this; while (!c.isRootCanvas) c = c.transform.parent.GetComponentInParent<Canvas>(); return c; } }

        void OnEnable() => Place();
        void LateUpdate() => Place();
        internal void Place()
        {
            var rt = transform as RectTransform;
            if (rt == null || mode == RenderMode.WorldSpace || !isRootCanvas) return;
            float s = scale > 0 ? scale : 1;
            var size = new Vector2(Screen.width / s, Screen.height / s);
            if (rt.sizeDelta != size) rt.sizeDelta = size;
            var c = mode == RenderMode.ScreenSpaceCamera ? cam : null;
            if (c == null) { rt.position = new Vector3(Screen.width / 2f, Screen.height / 2f); rt.rotation = Quaternion.identity; rt.localScale = Vector3.one * s; return; }
            var ct = c.transform; float d = planeDistance;
            rt.position = ct.position + ct.forward * d; rt.rotation = ct.rotation;
            float worldH = c.orthographic ? 2 * c.orthographicSize : 2 * d * (float)System.Math.Tan(c.fieldOfView * Mathf.Deg2Rad / 2);
            rt.localScale = Vector3.one * (worldH * s / c.pixelHeight);
        }
    }

    /// <summary>
    /// In this class only interactable has an effect: alpha, blocksRaycasts and ignoreParentGroups
    /// are plain stored values here, whereas Unity applies them to the group's children.
    /// </summary>
    public sealed class CanvasGroup : Component
    {
        bool m_Interactable = true;
        public float alpha { get; set; } = 1;
        public bool blocksRaycasts { get; set; } = true;
        public bool ignoreParentGroups { get; set; }
        public bool interactable
        {
            get => m_Interactable;
            set { if (m_Interactable == value) return; m_Interactable = value; foreach (var s in GetComponentsInChildren<UI.Selectable>()) s.OnSetProperty(); }
        }
    }

    public static class RectTransformUtility
    {
        // A null camera means screen space: the ray runs along +z from the screen point.
        public static Ray ScreenPointToRay(Camera cam, Vector2 screenPos) =>
            cam != null ? cam.ScreenPointToRay(screenPos) : new Ray(new Vector3(screenPos.x, screenPos.y, -100), Vector3.forward);
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = Vector3.zero;
            var ray = ScreenPointToRay(cam, screenPoint);
            var n = rect.rotation * Vector3.back;
            float den = Vector3.Dot(n, ray.direction);
            if (Mathf.Abs(den) < 1e-6f) return false;
            float t = Vector3.Dot(n, rect.position - ray.origin) / den;
            if (t < 0) return false;
            worldPoint = ray.GetPoint(t);
            return true;
        }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            if (!ScreenPointToWorldPointInRectangle(rect, screenPoint, cam, out var w)) return false;
            localPoint = rect.InverseTransformPoint(w);
            return true;
        }
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => cam != null ? (Vector2)cam.WorldToScreenPoint(worldPoint) : new Vector2(worldPoint.x, worldPoint.y);
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam) =>
            ScreenPointToLocalPointInRectangle(rect, screenPoint, cam, out var p) && rect.rect.Contains(p);
    }
}
