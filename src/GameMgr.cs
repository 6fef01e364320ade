using RFramework;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Version checks, the start of Lua after the update, and the restart.
/// </summary>
public class GameMgr : MonoBehaviour
{
    private static GameMgr _instance;

    public static GameMgr Instance
    {
        get { return _instance; }
    }

    void Awake()
    {
        _instance = this;
    }

    /// <summary>
    /// The web version (a.b.c) is higher than the local one.
    /// </summary>
    public bool IsHighVersion()
    {
        return CompareVersion(3) > 0;
    }

    /// <summary>
    /// A part before the last is higher: the update cannot be skipped.
    /// </summary>
    public bool IsForceUpdate()
    {
        return CompareVersion(2) > 0;
    }

    /// <summary>
    /// Compares the first parts of the web and local versions numerically, part by part.
    /// </summary>
    static int CompareVersion(int parts)
    {
        string[] web = LuaConfig.WebVersion.Split('.');
        string[] local = LuaConfig.LocalVersion.Split('.');
        for (int i = 0; i < parts; i++)
        {
            int diff = VersionPart(web, i) - VersionPart(local, i);
            if (diff != 0) return diff;
        }
        return 0;
    }

    static int VersionPart(string[] version, int index)
    {
        int value;
        return index < version.Length && int.TryParse(version[index].Trim(), out value) ? value : 0;
    }

    /// <summary>
    /// Loads the manifest again, so the bundles the update brought load by name, then starts Lua.
    /// </summary>
    public void UpdateAssetsFinish()
    {
        ResourcesMgr.Instance.LoadManifest(LuaTools.ManifestPath, () =>
        {
            LuaMgr.Instance.InitStart();
        });
    }

    /// <summary>
    /// A forced update was refused or failed: start again.
    /// </summary>
    public void NeedRestartGame()
    {
        RestartGame();
    }

    /// <summary>
    /// Tears down the kept managers, Lua and the loaded bundles, then loads scene 0 again.
    /// </summary>
    public void RestartGame()
    {
        ResourcesMgr.Instance.UnloadAll();
        Destroy(RCoroutine.Temporary);
        SceneManager.LoadScene(0);
    }
}
