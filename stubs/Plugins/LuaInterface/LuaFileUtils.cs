// Stands in for ToLua's LuaFileUtils: reads Lua files from search folders, or from Lua bundles in bundle mode.
using System.Collections.Generic;
using System.IO;
using UnityEngine;

namespace LuaInterface
{
    // A name is a module ("a.b") or a path ("a/b.lua"); both mean the file a/b.lua.
    // Bundle mode: a/b.lua is the TextAsset "b.lua.bytes" of the bundle added as "lua_a"
    // (a/c/b.lua: "lua_a_c"; top-level b.lua: "lua"); bundle names are lower case.
    public class LuaFileUtils
    {
        protected static LuaFileUtils instance;
        public static LuaFileUtils Instance => instance ?? (instance = new LuaFileUtils());

        public bool isBundle;
        readonly List<string> searchPaths = new List<string>();
        readonly Dictionary<string, AssetBundle> bundles = new Dictionary<string, AssetBundle>();

        public void AddSearchPath(string path)
        {
            path = path.Replace('\\', '/').TrimEnd('/');
            if (!searchPaths.Contains(path)) searchPaths.Add(path);
        }

        public void AddSearchBundle(string name, AssetBundle bundle) => bundles[name] = bundle;

        // "a.b" or "a/b.lua" -> "a/b"
        internal static string Norm(string name)
        {
            name = name.Replace('\\', '/');
            if (name.EndsWith(".lua")) name = name.Substring(0, name.Length - 4);
            return name.Contains("/") ? name : name.Replace('.', '/');
        }

        public string FindFile(string fileName)
        {
            string n = Norm(fileName) + ".lua";
            if (Path.IsPathRooted(n)) return File.Exists(n) ? n : null;
            foreach (string p in searchPaths) if (File.Exists(p + "/" + n)) return p + "/" + n;
            return null;
        }

        // The file's bytes, or null when it is not found.
        public virtual byte[] ReadFile(string fileName)
        {
            if (!isBundle)
            {
                string f = FindFile(fileName);
                return f == null ? null : File.ReadAllBytes(f);
            }
            string n = Norm(fileName);
            int i = n.LastIndexOf('/');
            string name = i < 0 ? "lua" : "lua_" + n.Substring(0, i).Replace('/', '_').ToLower();
            if (!bundles.TryGetValue(name, out AssetBundle ab)) return null;
            TextAsset text = ab.LoadAsset<TextAsset>(n.Substring(i + 1) + ".lua.bytes");
            return text == null ? null : text.bytes;
        }

        public void Dispose()
        {
            foreach (AssetBundle ab in bundles.Values) ab.Unload(true);
            bundles.Clear();
            searchPaths.Clear();
            if (instance == this) instance = null;
        }
    }
}
