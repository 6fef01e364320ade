using System;
using UnityEngine;

/// <summary>
/// Data paths and calls into Lua for the managers.
/// </summary>
public static class LuaTools
{
    /// <summary>
    /// Writable data folder, ending in '/'.
    /// </summary>
    public static string DataPath
    {
        get { return Application.persistentDataPath + "/"; }
    }

    /// <summary>
    /// The platform's bundle folder, which also names its manifest bundle: iOS, else Android
    /// (the editor and desktop use the Android bundles).
    /// </summary>
    public static string ManifestPath
    {
        get { return Application.platform == RuntimePlatform.IPhonePlayer ? "iOS" : "Android"; }
    }

    /// <summary>
    /// URL prefix the bundles load from.
    /// </summary>
    public static string GetAssetLoadPath()
    {
        return "file://" + DataPath;
    }

    /// <summary>
    /// Calls the global Lua function module.func; nothing when Lua or the function is absent.
    /// </summary>
    public static void CallMethod(string module, string func, params object[] args)
    {
        LuaMgr mgr = LuaMgr.Instance;
        if (mgr != null)
        {
            mgr.CallFunction(module + "." + func, args);
        }
    }

    public static void ClearMemory()
    {
        GC.Collect();
        LuaMgr mgr = LuaMgr.Instance;
        if (mgr != null)
        {
            mgr.LuaGC();
        }
    }
}
