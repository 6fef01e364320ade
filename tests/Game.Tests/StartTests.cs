using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The two starts, Main and Robot, made and run as the host program makes them.</summary>
public class StartTests : GameTest
{
    static T Scene<T>(System.Action<T> inspector) where T : MonoBehaviour
    {
        T component = new GameObject(typeof(T).Name).AddComponent<T>();
        inspector(component);
        return component;
    }

    [Fact]
    public void MainBootsToLuaInTheEditor()
    {
        var http = Http();
        Scene<Main>(m => m.Extranet = true);
        Assert.True(Until(() => Logged("lua main start")));
        Assert.Equal("127.0.0.1", DomainConfig.ServerIp);
        Assert.StartsWith("http://127.0.0.1:10081/", ServerConfig.LoginUrl);
        Assert.True(File.Exists(LuaTools.DataPath + "files.txt"));
        Assert.True(File.Exists(LuaTools.DataPath + "logo.unity3d"));
        Assert.Contains(http.Requests, r => r.Path == "/d");
        Assert.DoesNotContain(http.Requests, r => r.Path.EndsWith("files.txt"));
    }

    [Fact]
    public void MainAsPlayerChecksForTheUpdateAndReadsLuaFromBundles()
    {
        var http = Http(Path.Combine(Application.dataPath, "StreamingAssets"));
        Application.isEditor = false;
        Application.platform = RuntimePlatform.Android;
        Scene<Main>(m => { m.Extranet = true; m.RunType = Main.RunState.DEBUG_LOCAL; m.sdkType = SDKType.HaiWaiSDK; });
        Assert.True(Until(() => Logged("lua main start")));
        Assert.True(LuaConfig.LuaBundleMode);
        Assert.Contains(http.Requests, r => r.Path == "/Android/files.txt");
        // The .php request must carry main_type equal to the ActiveDevice number.
        Assert.Contains(http.Requests, r => r.Path.EndsWith(".php") && r.Fields["main_type"] == ((int)DM_MainType.ActiveDevice).ToString());
        Assert.Contains(BuglyAgent.Kept, k => k.StartsWith("InitWithAppId"));
    }

    [Fact]
    public void MainAsPlayerGoesThroughTheLoadingStagesAndLuaLoadsABundleTheUpdateAdded()
    {
        // The served web folder holds a new manifest, made of the shipped one plus an added
        // bundle, and that bundle's file. files.txt lists a version line, then name|suffix|number
        // entries, and each file is served as name_suffix.
        string web = Path.Combine(DataDir, "web", "Android") + "/";
        Directory.CreateDirectory(web);
        File.WriteAllText(web + "Android_m2", File.ReadAllText(Application.streamingAssetsPath + "/Android/Android") + "added.unity3d:\n");
        File.WriteAllText(web + "added_a1.unity3d", "@asset added TextAsset\n");
        File.WriteAllText(web + "files.txt", "1.0.1\nAndroid|m2|600\nadded.unity3d|a1|20\n");
        Http(Path.Combine(DataDir, "web"));
        Application.isEditor = false;
        Application.platform = RuntimePlatform.Android;
        Scene<Main>(m => { m.Extranet = true; m.RunType = Main.RunState.DEBUG_LOCAL; });
        var shown = new HashSet<string>();
        Transform panel = null;
        Assert.True(Until(() =>
        {
            if ((object)panel == null && PanelMgr.Instance != null) panel = PanelMgr.Instance.Parent.Find("Alert/LoadingPanel(Clone)");
            if (panel != null) shown.Add(panel.Find("msg").GetComponent<Text>().text + " " + panel.Find("progress").GetComponent<Text>().text);
            return (object)panel != null && panel == null;
        }, 20));
        // Each of the five loading messages must have been shown at some frame. Only the text
        // before the first '{' placeholder is matched.
        for (int i = 0; i < 5; i++) Assert.Contains(shown, t => t.StartsWith(Language.GetContent(i).Split('{')[0]));
        Assert.Contains(Language.GetContent(4) + " 100%", shown);
        // Lua loads the bundle the update added and sets the global added once its asset is found.
        Lua.DoString("ResourcesMgr.Instance:LoadAssetBundle('Added', function() added = ResourcesMgr.Instance:Load('added', 'added') ~= nil end)");
        Assert.True(Until(() => Lua["added"] != null));
        Assert.Equal(true, Lua["added"]);
    }

    [Fact]
    public void MainWithoutServersStillReachesLuaOnTheFallbackAddresses()
    {
        Application.isEditor = false;
        Application.platform = RuntimePlatform.Android;
        Scene<Main>(m => { m.Extranet = true; m.RunType = Main.RunState.DEBUG_LOCAL; });
        Assert.True(Until(() => Logged("lua main start")));
        Assert.Equal("203.0.113.10", DomainConfig.ServerIp);
        Assert.Equal("assets-cdn.example", DomainConfig.Assets_Server_IP);
    }

    [Fact]
    public void RobotConnectsItsPlayersAndSendsOnceConnected()
    {
        Http();
        // The robots read the port as a string from LuaConfig.
        LuaConfig.Port = GameServer.Port.ToString();
        Scene<Robot>(r => r.Extranet = true);
        Assert.True(Until(() => GameServer.Connections.Count(c => c.Frames.Any(f => f.Type == 4)) == 2));
        // Only connections whose handshake set a player id are counted, sorted so the order of
        // connects does not matter.
        var ids = GameServer.Connections.Where(c => c.PlayerId != null).Select(c => c.PlayerId.Value).OrderBy(i => i);
        Assert.Equal(new[] { 1001, 1002 }, ids);
        // Each robot's message text is a small JSON object carrying its own player id.
        Assert.All(GameServer.Connections, c => Assert.Contains(c.Frames, f => f.Type == 4 && f.Text == "{\"id\":" + c.PlayerId + "}"));
    }
}
