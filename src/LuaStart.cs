using System.IO;
using RFramework;
using RFramework.Tool;
using UnityEngine;

/// <summary>
/// The boot: managers on the kept GameObject, the packaged data, the manifest, then the loading view.
/// </summary>
public class LuaStart
{
    public void LoginLogic()
    {
        GameObject go = RCoroutine.Temporary;
        go.AddComponent<LuaMgr>();
        go.AddComponent<PanelMgr>();
        go.AddComponent<ResourcesMgr>();
        go.AddComponent<SoundMgr>();
        go.AddComponent<SocketMgr>();
        go.AddComponent<TimerMgr>();
        go.AddComponent<ObjectPoolMgr>();
        go.AddComponent<GameMgr>();
        go.AddComponent<ChatMgr>();
        //渠道SDK
        if (SDKConfig.sdkType == (int)SDKType.QuickSDK)
        {
            go.AddComponent<QuickMgr>();
        }
        else if (SDKConfig.sdkType == (int)SDKType.HaiWaiSDK)
        {
            go.AddComponent<SdkEngineScript>();
        }
        go.AddComponent<TalkingDataMgr>();

        CopyPackagedData();
        ResourcesMgr.Instance.LoadManifest(LuaTools.ManifestPath, () =>
        {
            LoadingAssets.Instance.Init();
        });
    }

    /// <summary>
    /// First run: copies the files that files.txt lists from StreamingAssets/ManifestPath into DataPath.
    /// </summary>
    void CopyPackagedData()
    {
        string dataPath = LuaTools.DataPath;
        if (File.Exists(dataPath + "files.txt"))
        {
            return;
        }
        string srcPath = Application.streamingAssetsPath + "/" + LuaTools.ManifestPath + "/";
        string[] lines = File.ReadAllLines(srcPath + "files.txt");
        // The first line is the version.
        for (int i = 1; i < lines.Length; i++)
        {
            string line = lines[i].Trim();
            if (line.Length == 0) continue;
            string file = line.Split('|')[0];
            RFile.WriteBytes(dataPath + file, File.ReadAllBytes(srcPath + file));
        }
        // Written last, so an interrupted copy is done again on the next start.
        RFile.WriteBytes(dataPath + "files.txt", File.ReadAllBytes(srcPath + "files.txt"));
    }
}
