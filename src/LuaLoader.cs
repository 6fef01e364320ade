/*
 * Lua file loader that registers itself as the shared LuaFileUtils instance and can add decrypted
 * Lua asset bundles to the search list.
 */
using UnityEngine;
using System.IO;
using LuaInterface;

public class LuaLoader : LuaFileUtils
{
    public LuaLoader()
    {
        instance = this;
        isBundle = LuaConfig.LuaBundleMode;
    }

    /// <summary>
    /// 添加一个bundle搜索功能
    /// </summary>
    /// <param name="bundleName"></param>
    public void AddBundle(string bundleName)
    {
        string fullPath = LuaTools.DataPath + bundleName.ToLower();
        if (File.Exists(fullPath))
        {
            byte[] stream = AssetsLoader.Decrypte(File.ReadAllBytes(fullPath));
            AssetBundle assetbundle = AssetBundle.LoadFromMemory(stream);
            if (assetbundle != null)
            {
                // The search key drops the lua/ folder and the extension, so lua/lua_math.unity3d
                // registers as lua_math. A missing file or a failed load adds nothing.
                bundleName = bundleName.Replace("lua/", string.Empty).Replace(".unity3d", string.Empty);
                AddSearchBundle(bundleName.ToLower(), assetbundle);
            }
        }
    }

    public override byte[] ReadFile(string fileName)
    {
        return base.ReadFile(fileName);
    }
}
