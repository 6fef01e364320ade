using System.IO;
using LuaInterface;
using UnityEngine;

/// <summary>
/// Owns the Lua state: search paths, Lua bundles, bindings, the Main.lua entry and a GC step per frame.
/// </summary>
public class LuaMgr : MonoBehaviour
{
    private static LuaMgr _instance;
    private LuaState _lua;
    private LuaLoader _loader;

    public static LuaMgr Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    public void InitStart()
    {
        // The loader first, so the state reads files through it.
        _loader = new LuaLoader();
        _lua = new LuaState();
        _lua.AddSearchPath(Application.dataPath + "/Lua");
        string bundleDir = LuaTools.DataPath + "lua";
        if (LuaConfig.LuaBundleMode && Directory.Exists(bundleDir))
        {
            foreach (string file in Directory.GetFiles(bundleDir, "*.unity3d"))
            {
                _loader.AddBundle("lua/" + Path.GetFileName(file));
            }
        }
        LuaBinder.Bind(_lua);
        _lua.Start();
        DoFile("Main.lua");
        CallFunction("Main");
    }

    public void DoFile(string fileName)
    {
        _lua.DoFile(fileName);
    }

    /// <summary>
    /// Calls the global function by its dotted name; nothing when it is absent.
    /// </summary>
    public void CallFunction(string funcName, params object[] args)
    {
        if (_lua == null) return;
        LuaFunction func = _lua.GetFunction(funcName, false);
        if (func == null) return;
        func.Call(args);
        func.Dispose();
    }

    public void LuaGC()
    {
        if (_lua != null) _lua.LuaGC(LuaGCOptions.LUA_GCCOLLECT);
    }

    void LateUpdate()
    {
        if (_lua == null) return;
        _lua.LuaGC(LuaGCOptions.LUA_GCSTEP);
        _lua.Collect();
    }

    void OnDestroy()
    {
        if (_lua != null)
        {
            _lua.Dispose();
            _lua = null;
            // Unloads the Lua bundles too.
            _loader.Dispose();
        }
    }
}
