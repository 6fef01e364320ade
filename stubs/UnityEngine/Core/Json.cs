// Stand-in for Unity's JsonUtility: public and [SerializeField] fields to and from JSON.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class JsonUtility
    {
        static readonly CultureInfo IC = CultureInfo.InvariantCulture;
        /// <summary>
        /// Private fields declared on base classes are missed, because GetFields does not return
        /// them, so an inherited private [SerializeField] field is left out, unlike Unity, which
        /// serializes it. Readonly fields and fields whose types lack [Serializable] are included
        /// here, where Unity leaves them out.
        /// </summary>
        static IEnumerable<FieldInfo> Fields(Type t) => t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
            .Where(f => (f.IsPublic || f.IsDefined(typeof(SerializeField), true)) && !f.IsNotSerialized);

        public static string ToJson(object obj) => ToJson(obj, false);
        /// <summary>
        /// The prettyPrint argument is ignored, so the output is always compact JSON, unlike Unity,
        /// which indents the JSON when prettyPrint is true.
        /// </summary>
        public static string ToJson(object obj, bool prettyPrint)
        {
            if (obj == null) return "";
            var sb = new StringBuilder(); Write(sb, obj, obj.GetType()); return sb.ToString();
        }
        static void Write(StringBuilder sb, object v, Type t)
        {
            if (t == typeof(string)) { Str(sb, (string)v ?? ""); return; }
            if (t == typeof(bool)) { sb.Append((bool)v ? "true" : "false"); return; }
            if (t.IsEnum) { sb.Append(System.Convert.ToInt64(v)); return; }
            if (t.IsPrimitive || t == typeof(decimal)) { sb.Append(System.Convert.ToString(v is float f ? f.ToString("R", IC) : v is double d ? d.ToString("R", IC) : v, IC)); return; }
            var et = Elem(t);
            if (et != null)
            {
                sb.Append('['); int i = 0;
                if (v != null) foreach (var x in (IEnumerable)v) { if (i++ > 0) sb.Append(','); Write(sb, x, et); }
                sb.Append(']'); return;
            }
            if (v is Object o) { sb.Append("{\"instanceID\":").Append(o.GetInstanceID()).Append('}'); return; }
            if (v == null) v = Activator.CreateInstance(t);
            sb.Append('{'); int n = 0;
            foreach (var fi in Fields(t)) { if (n++ > 0) sb.Append(','); Str(sb, fi.Name); sb.Append(':'); Write(sb, fi.GetValue(v), fi.FieldType); }
            sb.Append('}');
        }
        static Type Elem(Type t) => t.IsArray ? t.GetElementType() : t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) ? t.GetGenericArguments()[0] : null;
        static void Str(StringBuilder sb, string s)
        {
            sb.Append('"');
            foreach (var c in s)
                switch (c)
                {
                    case '"': sb.Append("\\\""); break;
                    case '\\': sb.Append("\\\\"); break;
                    case '\n': sb.Append("\\n"); break;
                    case '\r': sb.Append("\\r"); break;
                    case '\t': sb.Append("\\t"); break;
                    default: if (c < ' ') sb.Append("\\u").Append(((int)c).ToString("x4")); else sb.Append(c); break;
                }
            sb.Append('"');
        }

        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type)
        {
            if (string.IsNullOrEmpty(json)) return null;
            int i = 0; var tree = Parse(json, ref i); Ws(json, ref i);
            if (i < json.Length) throw new ArgumentException("JSON parse error: unexpected data after the value.");
            return Convert(tree, type);
        }
        static void Fill(Dictionary<string, object> d, object o)
        {
            foreach (var f in Fields(o.GetType())) if (d.TryGetValue(f.Name, out var x)) f.SetValue(o, Convert(x, f.FieldType));
        }
        static object Convert(object x, Type t)
        {
            if (t == typeof(object)) return x;
            if (t == typeof(string)) return x is string s ? s : x?.ToString();
            if (t.IsEnum) return Enum.ToObject(t, System.Convert.ToInt64(x is string es ? double.Parse(es, IC) : x ?? 0, IC));
            if (t.IsPrimitive || t == typeof(decimal)) return x == null ? Activator.CreateInstance(t) : System.Convert.ChangeType(x is string ps && t != typeof(bool) ? double.Parse(ps, IC) : x, t, IC);
            var et = Elem(t);
            if (et != null)
            {
                var items = (x as List<object> ?? new List<object>()).Select(e => Convert(e, et)).ToList();
                if (t.IsArray) { var a = Array.CreateInstance(et, items.Count); for (int k = 0; k < a.Length; k++) a.SetValue(items[k], k); return a; }
                var l = (IList)Activator.CreateInstance(t); foreach (var e in items) l.Add(e); return l;
            }
            // Asked at the top level for a UnityEngine.Object type, such as a MonoBehaviour, this
            // stub returns null, whereas Unity's FromJson throws an ArgumentException for such
            // types.
            if (typeof(Object).IsAssignableFrom(t)) return null;
            var o = Activator.CreateInstance(t, true);
            if (x is Dictionary<string, object> d) Fill(d, o);
            return o;
        }

        static void Ws(string s, ref int i) { while (i < s.Length && char.IsWhiteSpace(s[i])) i++; }
        static object Parse(string s, ref int i)
        {
            Ws(s, ref i);
            if (i >= s.Length) throw new ArgumentException("JSON parse error: unexpected end.");
            char c = s[i];
            if (c == '{')
            {
                var d = new Dictionary<string, object>(); i++; Ws(s, ref i);
                if (s[i] == '}') { i++; return d; }
                while (true)
                {
                    Ws(s, ref i); var k = (string)Parse(s, ref i); Ws(s, ref i);
                    if (s[i++] != ':') throw new ArgumentException("JSON parse error: ':' expected.");
                    d[k] = Parse(s, ref i); Ws(s, ref i);
                    if (s[i] == ',') { i++; continue; }
                    if (s[i++] == '}') return d;
                    throw new ArgumentException("JSON parse error: ',' or '}' expected.");
                }
            }
            if (c == '[')
            {
                var l = new List<object>(); i++; Ws(s, ref i);
                if (s[i] == ']') { i++; return l; }
                while (true)
                {
                    l.Add(Parse(s, ref i)); Ws(s, ref i);
                    if (s[i] == ',') { i++; continue; }
                    if (s[i++] == ']') return l;
                    throw new ArgumentException("JSON parse error: ',' or ']' expected.");
                }
            }
            if (c == '"')
            {
                var sb = new StringBuilder(); i++;
                while (s[i] != '"')
                {
                    if (s[i] != '\\') { sb.Append(s[i++]); continue; }
                    char e = s[i + 1]; i += 2;
                    switch (e)
                    {
                        case 'n': sb.Append('\n'); break;
                        case 'r': sb.Append('\r'); break;
                        case 't': sb.Append('\t'); break;
                        case 'b': sb.Append('\b'); break;
                        case 'f': sb.Append('\f'); break;
                        case 'u': sb.Append((char)int.Parse(s.Substring(i, 4), NumberStyles.HexNumber)); i += 4; break;
                        default: sb.Append(e); break;
                    }
                }
                i++; return sb.ToString();
            }
            foreach (var w in new[] { "true", "false", "null" })
                if (string.CompareOrdinal(s, i, w, 0, w.Length) == 0) { i += w.Length; return w == "null" ? null : (object)(w == "true"); }
            int st = i;
            while (i < s.Length && "+-0123456789.eE".IndexOf(s[i]) >= 0) i++;
            if (st == i) throw new ArgumentException("JSON parse error: invalid value.");
            return double.Parse(s.Substring(st, i - st), IC);
        }
    }
}
