// Stand-in for Unity's math value types (Vector2/3/4, Quaternion, Color, Rect, Matrix4x4, Mathf, Random).
using System;
using System.Globalization;
using F = System.Single;

namespace UnityEngine
{
    public struct Vector2
    {
        public F x, y;
        public Vector2(F x, F y) { this.x = x; this.y = y; }
        /// <summary>
        /// Any index other than 0, including negative or out-of-range ones, reads or writes y in
        /// this stub, whereas Unity throws IndexOutOfRangeException for an index outside 0 to 1.
        /// </summary>
        public F this[int i] { get => i == 0 ? x : y; set { if (i == 0) x = value; else y = value; } }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 one => new Vector2(1, 1);
        public static Vector2 up => new Vector2(0, 1);
        public static Vector2 down => new Vector2(0, -1);
        public static Vector2 left => new Vector2(-1, 0);
        public static Vector2 right => new Vector2(1, 0);
        public F sqrMagnitude => x * x + y * y;
        public F magnitude => (F)Math.Sqrt(sqrMagnitude);
        public Vector2 normalized { get { var m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public void Normalize() => this = normalized;
        public static F Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
        public static F Distance(Vector2 a, Vector2 b) => (a - b).magnitude;
        public static Vector2 Lerp(Vector2 a, Vector2 b, F t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
        public static Vector2 LerpUnclamped(Vector2 a, Vector2 b, F t) => a + (b - a) * t;
        public static Vector2 Scale(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
        public static F Angle(Vector2 a, Vector2 b) => Vector3.Angle(a, b);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator -(Vector2 a) => new Vector2(-a.x, -a.y);
        public static Vector2 operator *(Vector2 a, F d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator *(F d, Vector2 a) => a * d;
        public static Vector2 operator *(Vector2 a, Vector2 b) => Scale(a, b);
        public static Vector2 operator /(Vector2 a, F d) => new Vector2(a.x / d, a.y / d);
        public static bool operator ==(Vector2 a, Vector2 b) => (a - b).sqrMagnitude < 1e-10f;
        public static bool operator !=(Vector2 a, Vector2 b) => !(a == b);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector4(Vector2 v) => new Vector4(v.x, v.y, 0, 0);
        public override bool Equals(object o) => o is Vector2 v && x == v.x && y == v.y;
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2);
        public override string ToString() => Fmt.Of(x, y);
    }

    public struct Vector3
    {
        public F x, y, z;
        public Vector3(F x, F y, F z) { this.x = x; this.y = y; this.z = z; }
        public Vector3(F x, F y) : this(x, y, 0) { }
        /// <summary>
        /// Index 0 maps to x, 1 maps to y, and every other value maps to z, with no range check,
        /// whereas Unity throws IndexOutOfRangeException for an index outside 0 to 2.
        /// </summary>
        public F this[int i] { get => i == 0 ? x : i == 1 ? y : z; set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; } }
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public F sqrMagnitude => x * x + y * y + z * z;
        public F magnitude => (F)Math.Sqrt(sqrMagnitude);
        public Vector3 normalized { get { var m = magnitude; return m > 1e-5f ? this / m : zero; } }
        public void Normalize() => this = normalized;
        public static F Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        public static F Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 Lerp(Vector3 a, Vector3 b, F t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
        public static Vector3 LerpUnclamped(Vector3 a, Vector3 b, F t) => a + (b - a) * t;
        public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
        public static Vector3 Min(Vector3 a, Vector3 b) => new Vector3(Math.Min(a.x, b.x), Math.Min(a.y, b.y), Math.Min(a.z, b.z));
        public static Vector3 Max(Vector3 a, Vector3 b) => new Vector3(Math.Max(a.x, b.x), Math.Max(a.y, b.y), Math.Max(a.z, b.z));
        public static F Angle(Vector3 a, Vector3 b)
        {
            var d = (F)Math.Sqrt(a.sqrMagnitude * b.sqrMagnitude);
            return d < 1e-15f ? 0 : (F)Math.Acos(Mathf.Clamp(Dot(a, b) / d, -1, 1)) * Mathf.Rad2Deg;
        }
        public static Vector3 MoveTowards(Vector3 a, Vector3 b, F d)
        {
            var v = b - a; var m = v.magnitude;
            return m <= d || m == 0 ? b : a + v / m * d;
        }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, F d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(F d, Vector3 a) => a * d;
        public static Vector3 operator /(Vector3 a, F d) => new Vector3(a.x / d, a.y / d, a.z / d);
        public static bool operator ==(Vector3 a, Vector3 b) => (a - b).sqrMagnitude < 1e-10f;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override bool Equals(object o) => o is Vector3 v && x == v.x && y == v.y && z == v.z;
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
        public override string ToString() => Fmt.Of(x, y, z);
    }

    public struct Vector4
    {
        public F x, y, z, w;
        public Vector4(F x, F y, F z, F w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public Vector4(F x, F y, F z) : this(x, y, z, 0) { }
        public static Vector4 zero => new Vector4();
        public static Vector4 one => new Vector4(1, 1, 1, 1);
        public F sqrMagnitude => x * x + y * y + z * z + w * w;
        public static Vector4 operator +(Vector4 a, Vector4 b) => new Vector4(a.x + b.x, a.y + b.y, a.z + b.z, a.w + b.w);
        public static Vector4 operator -(Vector4 a, Vector4 b) => new Vector4(a.x - b.x, a.y - b.y, a.z - b.z, a.w - b.w);
        public static Vector4 operator *(Vector4 a, F d) => new Vector4(a.x * d, a.y * d, a.z * d, a.w * d);
        public static Vector4 operator /(Vector4 a, F d) => new Vector4(a.x / d, a.y / d, a.z / d, a.w / d);
        public static bool operator ==(Vector4 a, Vector4 b) => (a - b).sqrMagnitude < 1e-10f;
        public static bool operator !=(Vector4 a, Vector4 b) => !(a == b);
        public static implicit operator Vector4(Vector3 v) => new Vector4(v.x, v.y, v.z, 0);
        public static implicit operator Vector3(Vector4 v) => new Vector3(v.x, v.y, v.z);
        public static implicit operator Vector2(Vector4 v) => new Vector2(v.x, v.y);
        /// <summary>
        /// Equals uses the approximate == operator, so vectors within a squared distance of 1e-10
        /// count as equal. Unity's Vector4.Equals compares the four components exactly, as Vector2
        /// and Vector3 do here.
        /// </summary>
        public override bool Equals(object o) => o is Vector4 v && this == v;
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
        public override string ToString() => Fmt.Of(x, y, z, w);
    }

    public struct Quaternion
    {
        public F x, y, z, w;
        public Quaternion(F x, F y, F z, F w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);
        public static Quaternion Euler(F ex, F ey, F ez)
        {
            double h = Mathf.Deg2Rad / 2, cx = Math.Cos(ex * h), sx = Math.Sin(ex * h), cy = Math.Cos(ey * h), sy = Math.Sin(ey * h), cz = Math.Cos(ez * h), sz = Math.Sin(ez * h);
            // Unity order: Z, then X, then Y (q = qy * qx * qz)
            return new Quaternion((F)(cy * sx * cz + sy * cx * sz), (F)(sy * cx * cz - cy * sx * sz), (F)(cy * cx * sz - sy * sx * cz), (F)(cy * cx * cz + sy * sx * sz));
        }
        public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
        public Vector3 eulerAngles
        {
            get
            {
                F sx = 2 * (w * x - y * z), ax, ay, az;
                if (Math.Abs(sx) > 0.99999f) { ax = Math.Sign(sx) * 90; az = 0; ay = Atan(-2 * (x * z - w * y), 1 - 2 * (y * y + z * z)); }
                else { ax = (F)Math.Asin(sx) * Mathf.Rad2Deg; ay = Atan(2 * (x * z + w * y), 1 - 2 * (x * x + y * y)); az = Atan(2 * (x * y + w * z), 1 - 2 * (x * x + z * z)); }
                return new Vector3(Mathf.Repeat(ax, 360), Mathf.Repeat(ay, 360), Mathf.Repeat(az, 360));
            }
            set => this = Euler(value);
        }
        static F Atan(F a, F b) => (F)Math.Atan2(a, b) * Mathf.Rad2Deg;
        public static Quaternion AngleAxis(F angle, Vector3 axis)
        {
            axis = axis.normalized; var h = angle * Mathf.Deg2Rad / 2; var s = (F)Math.Sin(h);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (F)Math.Cos(h));
        }
        public static Quaternion LookRotation(Vector3 forward) => LookRotation(forward, Vector3.up);
        public static Quaternion LookRotation(Vector3 f, Vector3 up)
        {
            // A zero forward vector returns identity with no log output, whereas Unity also logs a
            // "Look rotation viewing vector is zero" message in this case.
            f = f.normalized; if (f.sqrMagnitude == 0) return identity;
            var r = Vector3.Cross(up, f).normalized;
            if (r.sqrMagnitude == 0) r = Vector3.Cross(Vector3.forward, f).normalized;
            var u = Vector3.Cross(f, r);
            return FromMatrix(r.x, u.x, f.x, r.y, u.y, f.y, r.z, u.z, f.z);
        }
        internal static Quaternion FromMatrix(F m00, F m01, F m02, F m10, F m11, F m12, F m20, F m21, F m22)
        {
            F t = m00 + m11 + m22, s;
            if (t > 0) { s = (F)Math.Sqrt(t + 1) * 2; return new Quaternion((m21 - m12) / s, (m02 - m20) / s, (m10 - m01) / s, s / 4); }
            if (m00 > m11 && m00 > m22) { s = (F)Math.Sqrt(1 + m00 - m11 - m22) * 2; return new Quaternion(s / 4, (m01 + m10) / s, (m02 + m20) / s, (m21 - m12) / s); }
            if (m11 > m22) { s = (F)Math.Sqrt(1 + m11 - m00 - m22) * 2; return new Quaternion((m01 + m10) / s, s / 4, (m12 + m21) / s, (m02 - m20) / s); }
            s = (F)Math.Sqrt(1 + m22 - m00 - m11) * 2; return new Quaternion((m02 + m20) / s, (m12 + m21) / s, s / 4, (m10 - m01) / s);
        }
        public static Quaternion FromToRotation(Vector3 a, Vector3 b)
        {
            var ax = Vector3.Cross(a, b);
            if (ax.sqrMagnitude < 1e-12f) ax = Math.Abs(a.x) < 0.9f ? Vector3.Cross(a, Vector3.right) : Vector3.Cross(a, Vector3.up);
            return AngleAxis(Vector3.Angle(a, b), ax);
        }
        public static Quaternion Inverse(Quaternion q) { var n = Dot(q, q); return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n); }
        public static F Dot(Quaternion a, Quaternion b) => a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        public static F Angle(Quaternion a, Quaternion b) => (F)Math.Acos(Math.Min(Math.Abs(Dot(a, b)), 1)) * 2 * Mathf.Rad2Deg;
        public Quaternion normalized { get { var n = (F)Math.Sqrt(Dot(this, this)); return n < 1e-9f ? identity : new Quaternion(x / n, y / n, z / n, w / n); } }
        public static Quaternion Lerp(Quaternion a, Quaternion b, F t) => LerpUnclamped(a, b, Mathf.Clamp01(t));
        public static Quaternion LerpUnclamped(Quaternion a, Quaternion b, F t)
        {
            if (Dot(a, b) < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
            return new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t).normalized;
        }
        public static Quaternion Slerp(Quaternion a, Quaternion b, F t) => SlerpUnclamped(a, b, Mathf.Clamp01(t));
        public static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, F t)
        {
            var d = Dot(a, b);
            if (d < 0) { d = -d; b = new Quaternion(-b.x, -b.y, -b.z, -b.w); }
            if (d > 0.9995f) return LerpUnclamped(a, b, t);
            double th = Math.Acos(d), s = Math.Sin(th); F p = (F)(Math.Sin((1 - t) * th) / s), q = (F)(Math.Sin(t * th) / s);
            return new Quaternion(a.x * p + b.x * q, a.y * p + b.y * q, a.z * p + b.z * q, a.w * p + b.w * q);
        }
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            var u = new Vector3(q.x, q.y, q.z); var t = 2 * Vector3.Cross(u, v);
            return v + q.w * t + Vector3.Cross(u, t);
        }
        public static bool operator ==(Quaternion a, Quaternion b) => Dot(a, b) > 0.999999f;
        public static bool operator !=(Quaternion a, Quaternion b) => !(a == b);
        public override bool Equals(object o) => o is Quaternion q && x == q.x && y == q.y && z == q.z && w == q.w;
        public override int GetHashCode() => x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1);
        public override string ToString() => Fmt.Of(x, y, z, w);
    }

    public struct Color
    {
        public F r, g, b, a;
        public Color(F r, F g, F b, F a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public Color(F r, F g, F b) : this(r, g, b, 1) { }
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color clear => new Color(0, 0, 0, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color Lerp(Color x, Color y, F t) { t = Mathf.Clamp01(t); return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t); }
        public static Color operator +(Color x, Color y) => new Color(x.r + y.r, x.g + y.g, x.b + y.b, x.a + y.a);
        public static Color operator -(Color x, Color y) => new Color(x.r - y.r, x.g - y.g, x.b - y.b, x.a - y.a);
        public static Color operator *(Color x, Color y) => new Color(x.r * y.r, x.g * y.g, x.b * y.b, x.a * y.a);
        public static Color operator *(Color x, F d) => new Color(x.r * d, x.g * d, x.b * d, x.a * d);
        public static Color operator /(Color x, F d) => new Color(x.r / d, x.g / d, x.b / d, x.a / d);
        public static bool operator ==(Color x, Color y) => (Vector4)x == (Vector4)y;
        public static bool operator !=(Color x, Color y) => !(x == y);
        public static implicit operator Vector4(Color c) => new Vector4(c.r, c.g, c.b, c.a);
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
        public override bool Equals(object o) => o is Color c && r == c.r && g == c.g && b == c.b && a == c.a;
        public override int GetHashCode() => ((Vector4)this).GetHashCode();
        public override string ToString() => "RGBA" + Fmt.Of(r, g, b, a);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        static byte B(F v) => (byte)Math.Round(Mathf.Clamp01(v) * 255);
        public static implicit operator Color32(Color c) => new Color32(B(c.r), B(c.g), B(c.b), B(c.a));
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        public static Color32 Lerp(Color32 x, Color32 y, F t) => Color.Lerp(x, y, t);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public struct Rect
    {
        public F x, y, width, height;
        public Rect(F x, F y, F w, F h) { this.x = x; this.y = y; width = w; height = h; }
        public Rect(Vector2 pos, Vector2 size) : this(pos.x, pos.y, size.x, size.y) { }
        public static Rect zero => new Rect();
        public static Rect MinMaxRect(F xmin, F ymin, F xmax, F ymax) => new Rect(xmin, ymin, xmax - xmin, ymax - ymin);
        public F xMin { get => x; set { width += x - value; x = value; } }
        public F yMin { get => y; set { height += y - value; y = value; } }
        public F xMax { get => x + width; set => width = value - x; }
        public F yMax { get => y + height; set => height = value - y; }
        public Vector2 position { get => new Vector2(x, y); set { x = value.x; y = value.y; } }
        public Vector2 size { get => new Vector2(width, height); set { width = value.x; height = value.y; } }
        public Vector2 center { get => new Vector2(x + width / 2, y + height / 2); set { x = value.x - width / 2; y = value.y - height / 2; } }
        public Vector2 min => new Vector2(xMin, yMin);
        public Vector2 max => new Vector2(xMax, yMax);
        public bool Contains(Vector2 p) => p.x >= xMin && p.x < xMax && p.y >= yMin && p.y < yMax;
        public bool Contains(Vector3 p) => Contains((Vector2)p);
        public bool Overlaps(Rect o) => o.xMax > xMin && o.xMin < xMax && o.yMax > yMin && o.yMin < yMax;
        public static bool operator ==(Rect a, Rect b) => a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height;
        public static bool operator !=(Rect a, Rect b) => !(a == b);
        public override bool Equals(object o) => o is Rect r && this == r;
        public override int GetHashCode() => new Vector4(x, y, width, height).GetHashCode();
        public override string ToString() => "(x:" + Fmt.F(x) + ", y:" + Fmt.F(y) + ", width:" + Fmt.F(width) + ", height:" + Fmt.F(height) + ")";
    }

    public class RectOffset
    {
        public int left, right, top, bottom;
        public RectOffset() { }
        public RectOffset(int left, int right, int top, int bottom) { this.left = left; this.right = right; this.top = top; this.bottom = bottom; }
        public int horizontal => left + right;
        public int vertical => top + bottom;
    }

    public struct Ray
    {
        Vector3 o, d;
        public Ray(Vector3 origin, Vector3 direction) { o = origin; d = direction.normalized; }
        public Vector3 origin { get => o; set => o = value; }
        public Vector3 direction { get => d; set => d = value.normalized; }
        public Vector3 GetPoint(F distance) => o + d * distance;
        public override string ToString() => "Origin: " + o + ", Dir: " + d;
    }

    public struct Bounds
    {
        public Vector3 center, extents;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; extents = size / 2; }
        public Vector3 size { get => extents * 2; set => extents = value / 2; }
        public Vector3 min { get => center - extents; set => SetMinMax(value, max); }
        public Vector3 max { get => center + extents; set => SetMinMax(min, value); }
        public void SetMinMax(Vector3 mn, Vector3 mx) { extents = (mx - mn) / 2; center = mn + extents; }
        public bool Contains(Vector3 p) { var a = min; var b = max; return p.x >= a.x && p.y >= a.y && p.z >= a.z && p.x <= b.x && p.y <= b.y && p.z <= b.z; }
        public bool Intersects(Bounds o) { Vector3 a = min, b = max, c = o.min, d = o.max; return a.x <= d.x && b.x >= c.x && a.y <= d.y && b.y >= c.y && a.z <= d.z && b.z >= c.z; }
        public void Encapsulate(Vector3 p) => SetMinMax(Vector3.Min(min, p), Vector3.Max(max, p));
        public bool IntersectRay(Ray r) => IntersectRay(r, out _);
        public bool IntersectRay(Ray r, out F distance)
        {
            F t0 = 0, t1 = F.MaxValue; Vector3 a = min, b = max; distance = 0;
            for (int i = 0; i < 3; i++)
            {
                F o = r.origin[i], d = r.direction[i];
                if (Math.Abs(d) < 1e-9f) { if (o < a[i] || o > b[i]) return false; continue; }
                F u = (a[i] - o) / d, v = (b[i] - o) / d;
                if (u > v) { var s = u; u = v; v = s; }
                t0 = Math.Max(t0, u); t1 = Math.Min(t1, v);
                if (t0 > t1) return false;
            }
            distance = t0; return true;
        }
    }

    public struct Matrix4x4
    {
        // column-major, as Unity: mRC
        public F m00, m10, m20, m30, m01, m11, m21, m31, m02, m12, m22, m32, m03, m13, m23, m33;
        /// <summary>
        /// Element (r, c) is read at offset c * 4 + r from m00, matching the column-major field
        /// order, with no range check. Unity throws IndexOutOfRangeException for a row or column
        /// outside 0 to 3.
        /// </summary>
        public unsafe F this[int r, int c]
        {
            get { fixed (F* p = &m00) return p[c * 4 + r]; }
            set { fixed (F* p = &m00) p[c * 4 + r] = value; }
        }
        public static Matrix4x4 zero => new Matrix4x4();
        public static Matrix4x4 identity => new Matrix4x4 { m00 = 1, m11 = 1, m22 = 1, m33 = 1 };
        public static Matrix4x4 TRS(Vector3 t, Quaternion q, Vector3 s)
        {
            var m = identity;
            Vector3 a = q * new Vector3(s.x, 0, 0), b = q * new Vector3(0, s.y, 0), c = q * new Vector3(0, 0, s.z);
            for (int i = 0; i < 3; i++) { m[i, 0] = a[i]; m[i, 1] = b[i]; m[i, 2] = c[i]; m[i, 3] = t[i]; }
            return m;
        }
        public static Matrix4x4 operator *(Matrix4x4 a, Matrix4x4 b)
        {
            var m = new Matrix4x4();
            for (int r = 0; r < 4; r++) for (int c = 0; c < 4; c++) { F s = 0; for (int k = 0; k < 4; k++) s += a[r, k] * b[k, c]; m[r, c] = s; }
            return m;
        }
        public static Vector4 operator *(Matrix4x4 m, Vector4 v)
        {
            var o = new F[4];
            for (int r = 0; r < 4; r++) o[r] = m[r, 0] * v.x + m[r, 1] * v.y + m[r, 2] * v.z + m[r, 3] * v.w;
            return new Vector4(o[0], o[1], o[2], o[3]);
        }
        public Vector3 MultiplyPoint(Vector3 p) { var v = this * new Vector4(p.x, p.y, p.z, 1); return (Vector3)v / v.w; }
        public Vector3 MultiplyPoint3x4(Vector3 p) => this * new Vector4(p.x, p.y, p.z, 1);
        public Vector3 MultiplyVector(Vector3 p) => this * new Vector4(p.x, p.y, p.z, 0);
        public Matrix4x4 inverse
        {
            get
            {
                var a = this; var m = identity;
                for (int c = 0; c < 4; c++)
                {
                    int p = c; for (int r = c + 1; r < 4; r++) if (Math.Abs(a[r, c]) > Math.Abs(a[p, c])) p = r;
                    if (Math.Abs(a[p, c]) < 1e-12f) return zero;
                    for (int k = 0; k < 4; k++) { F t = a[c, k]; a[c, k] = a[p, k]; a[p, k] = t; t = m[c, k]; m[c, k] = m[p, k]; m[p, k] = t; }
                    F d = a[c, c]; for (int k = 0; k < 4; k++) { a[c, k] /= d; m[c, k] /= d; }
                    for (int r = 0; r < 4; r++) if (r != c) { F f = a[r, c]; for (int k = 0; k < 4; k++) { a[r, k] -= f * a[c, k]; m[r, k] -= f * m[c, k]; } }
                }
                return m;
            }
        }
    }

    public static class Mathf
    {
        public const F PI = (F)Math.PI, Deg2Rad = PI / 180, Rad2Deg = 180 / PI, Infinity = F.PositiveInfinity, NegativeInfinity = F.NegativeInfinity, Epsilon = F.Epsilon;
        public static F Abs(F v) => Math.Abs(v);
        public static int Abs(int v) => Math.Abs(v);
        public static F Min(F a, F b) => a < b ? a : b;
        public static int Min(int a, int b) => a < b ? a : b;
        public static F Max(F a, F b) => a > b ? a : b;
        public static int Max(int a, int b) => a > b ? a : b;
        public static F Clamp(F v, F min, F max) => v < min ? min : v > max ? max : v;
        public static int Clamp(int v, int min, int max) => v < min ? min : v > max ? max : v;
        public static F Clamp01(F v) => Clamp(v, 0, 1);
        public static F Lerp(F a, F b, F t) => a + (b - a) * Clamp01(t);
        public static F LerpUnclamped(F a, F b, F t) => a + (b - a) * t;
        public static F InverseLerp(F a, F b, F v) => a != b ? Clamp01((v - a) / (b - a)) : 0;
        public static F MoveTowards(F a, F b, F d) => Math.Abs(b - a) <= d ? b : a + Math.Sign(b - a) * d;
        public static F Repeat(F t, F len) => Clamp(t - Floor(t / len) * len, 0, len);
        public static F Sign(F v) => v >= 0 ? 1 : -1;
        public static bool Approximately(F a, F b) => Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1.1e-44f * 8);
        public static F Sin(F v) => (F)Math.Sin(v);
        public static F Cos(F v) => (F)Math.Cos(v);
        public static F Asin(F v) => (F)Math.Asin(v);
        public static F Acos(F v) => (F)Math.Acos(v);
        public static F Atan2(F y, F x) => (F)Math.Atan2(y, x);
        public static F Sqrt(F v) => (F)Math.Sqrt(v);
        public static F Pow(F v, F p) => (F)Math.Pow(v, p);
        public static F Floor(F v) => (F)Math.Floor(v);
        public static F Ceil(F v) => (F)Math.Ceiling(v);
        public static F Round(F v) => (F)Math.Round(v);
        public static int FloorToInt(F v) => (int)Math.Floor(v);
        public static int CeilToInt(F v) => (int)Math.Ceiling(v);
        public static int RoundToInt(F v) => (int)Math.Round(v);
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        /// <summary>
        /// Reseeding builds a System.Random, so the same seed gives a different number sequence
        /// than Unity's generator would.
        /// </summary>
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>
        /// NextDouble never returns 1, so this value lies in [0, 1), whereas Unity's Random.value
        /// can also return 1.0. For the same reason the float Range below never reaches max, though
        /// Unity's float Range includes max.
        /// </summary>
        public static F value => (F)rng.NextDouble();
        public static F Range(F min, F max) => min + (max - min) * value;
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
    }

    static class Fmt
    {
        internal static string F(F v) => v.ToString("F2", CultureInfo.InvariantCulture);
        internal static string Of(params F[] v) => "(" + string.Join(", ", Array.ConvertAll(v, a => a.ToString("F1", CultureInfo.InvariantCulture))) + ")";
    }
}
