// Stand-in for Unity's Camera: perspective/orthographic projection between world, viewport and screen; Render draws nothing.
namespace UnityEngine
{
    public sealed class Camera : Behaviour
    {
        public delegate void CameraCallback(Camera cam);

        // The first enabled camera tagged MainCamera.
        public static Camera main
        {
            get { foreach (Camera c in FindObjectsOfType(typeof(Camera))) if (c.tag == "MainCamera") return c; return null; }
        }
        public float fieldOfView { get; set; } = 60;
        public float nearClipPlane { get; set; } = 0.3f;
        public float farClipPlane { get; set; } = 1000;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5;
        public RenderTexture targetTexture { get; set; }
        public int pixelWidth => targetTexture != null ? targetTexture.width : Screen.width;
        public int pixelHeight => targetTexture != null ? targetTexture.height : Screen.height;
        public float aspect => (float)pixelWidth / pixelHeight;

        // Nothing is drawn; a target texture is created as rendering into it would.
        public void Render() { if (targetTexture != null) targetTexture.Create(); }

        // Half width and height of the view at distance z.
        Vector2 Half(float z)
        {
            float h = orthographic ? orthographicSize : z * (float)System.Math.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector2(h * aspect, h);
        }
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            var v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            var h = Half(v.z);
            return new Vector3(v.x / h.x / 2 + 0.5f, v.y / h.y / 2 + 0.5f, v.z);
        }
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            var h = Half(position.z);
            return transform.position + transform.rotation * new Vector3((position.x - 0.5f) * 2 * h.x, (position.y - 0.5f) * 2 * h.y, position.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var v = WorldToViewportPoint(position);
            return new Vector3(v.x * pixelWidth, v.y * pixelHeight, v.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 position) => ViewportToWorldPoint(new Vector3(position.x / pixelWidth, position.y / pixelHeight, position.z));
        // From the near plane through the screen point.
        public Ray ScreenPointToRay(Vector3 position)
        {
            var a = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane));
            var b = ScreenToWorldPoint(new Vector3(position.x, position.y, nearClipPlane + 1));
            return new Ray(a, b - a);
        }
    }
}
