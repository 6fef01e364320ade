// Stands in for ShareSDK: there is nothing to share to, so every share answers Fail with a message.
using System.Collections;
using System.Globalization;
using System.Text;
using UnityEngine;

namespace cn.sharesdk.unity3d
{
    /// <summary>
    /// No share editor opens and no platform is reached: ShowShareContentEditor only logs the
    /// content and answers Fail on the next frame, and PlatformType has no members, unlike
    /// ShareSDK's, which names each platform.
    /// </summary>
    public enum ContentType { Auto = 0, Text = 1, Image = 2 }
    public enum PlatformType { }
    public enum ResponseState { Begin = 0, Success = 1, Fail = 2, Cancel = 3 }
    public delegate void EventHandler(int reqID, ResponseState state, PlatformType type, Hashtable data);

    public class ShareContent
    {
        internal readonly Hashtable fields = new Hashtable();
        public void SetText(string text) => fields["text"] = text;
        public void SetImagePath(string path) => fields["imagePath"] = path;
        public void SetShareType(int type) => fields["shareType"] = type;
    }

    public class ShareSDK : MonoBehaviour
    {
        public EventHandler shareHandler;
        int reqID;

        // The Fail answer reaches shareHandler on the next frame.
        public void ShowShareContentEditor(PlatformType platform, ShareContent content)
        {
            int id = ++reqID;
            Debug.Log("ShareSDK: " + (int)platform + " " + MiniJSON.jsonEncode(content.fields));
            var result = new Hashtable { { "msg", "no platform to share to: " + (int)platform }, { "stack", "" } };
            PluginTicker.After(0, () => { if (this != null) shareHandler?.Invoke(id, ResponseState.Fail, platform, result); });
        }
    }

    public static class MiniJSON
    {
        public static string jsonEncode(object json)
        {
            var sb = new StringBuilder();
            Write(sb, json);
            return sb.ToString();
        }

        static void Write(StringBuilder sb, object o)
        {
            if (o == null) sb.Append("null");
            else if (o is bool b) sb.Append(b ? "true" : "false");
            else if (o is IDictionary d)
            {
                sb.Append('{');
                string sep = "";
                foreach (DictionaryEntry e in d) { sb.Append(sep); Write(sb, e.Key.ToString()); sb.Append(':'); Write(sb, e.Value); sep = ","; }
                sb.Append('}');
            }
            else if (o is IList l)
            {
                sb.Append('[');
                for (int i = 0; i < l.Count; i++) { if (i > 0) sb.Append(','); Write(sb, l[i]); }
                sb.Append(']');
            }
            else if (o.GetType().IsPrimitive && !(o is char)) sb.Append(((System.IConvertible)o).ToString(CultureInfo.InvariantCulture));
            else
            {
                sb.Append('"');
                foreach (char c in o.ToString())
                {
                    if (c == '"' || c == '\\') sb.Append('\\').Append(c);
                    else if (c < ' ') sb.AppendFormat("\\u{0:x4}", (int)c);
                    else sb.Append(c);
                }
                sb.Append('"');
            }
        }
    }
}
