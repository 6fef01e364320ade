/*
 * Tests ResourcesMgr bundle loading and reference counting, and the start-up hot update, against
 * files the helpers write. Bundles and Game put a manifest, XOR-encrypted bundle texts and
 * files.txt into DataDir, and Put places the server's copies in the Web folder that Start hands to
 * Http. The constructor installs the test key, logging and asset server, and Dispose restores or
 * clears them, MNP.Choice and Host.LoadScene, and deletes the Web folder, so each test starts from
 * the same static state. Tests poll with Until and then check logs, requests, files and
 * referencedCount.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using RFramework;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Asset bundles through ResourcesMgr, and the hot update through LoadingAssets as LuaStart starts it.</summary>
public class AssetTests : GameTest
{
    /// <summary>
    /// Installed as LuaConfig.SecretKey by the constructor and used by Bundle, so what the tests
    /// encrypt is what the loader decrypts.
    /// </summary>
    static readonly byte[] Key = { 0x5c, 0x1C, 0xca, 0x5c, 0xA5, 0x1C, 0x72, 0xbb };
    /// <summary>
    /// Game writes one bundle per name; the update test expects all but the first two in
    /// ResourcesMgr after the start, so logo and uiloadingeffect must stay first.
    /// </summary>
    static readonly string[] Startup = { "logo", "uiloadingeffect", "battleassets", "battleeffect", "battleui", "frameui", "itemicon0",
        "itemicon1", "itemicon2", "itemicon3", "itemicon4", "itemicon5", "itemicon6", "commonui", "skillicon", "roleicon", "relicicon",
        "petskillicon", "peticon", "petbigicon", "plotdialogueicon", "mainfight", "maintitle", "mainmenu", "mainbag", "mainpet",
        "mainrole", "msgbox", "maincity", "playerguide", "store" };
    /// <summary>
    /// Field initializers run before the constructor body, so this holds the key from before the
    /// test for Dispose to put back.
    /// </summary>
    readonly byte[] keyWas = LuaConfig.SecretKey;
    string Web { get { return DataDir + "-web"; } }

    public AssetTests()
    {
        LuaConfig.SecretKey = Key;
        RDebug.Enable = true;
        DomainConfig.Assets_Server_IP = "assets-cdn.example";
    }

    public override void Dispose()
    {
        base.Dispose();
        LuaConfig.SecretKey = keyWas;
        LuaConfig.UpdateMode = RDebug.Enable = false;
        DomainConfig.Assets_Server_IP = string.Empty;
        MNP.Choice = MNDialogResult.OK_OR_YES;
        Host.LoadScene = null;
        try { Directory.Delete(Web, true); } catch (IOException) { }
    }

    /// <summary>A bundle in the stand-in's text form, XOR-encrypted as AssetsLoader.Decrypte expects.</summary>
    static byte[] Bundle(string text)
    {
        byte[] b = Encoding.UTF8.GetBytes(text);
        // Only the first min(8, length) bytes are XORed: a 5-byte text is changed whole, a 20-byte
        // text only in its first 8 bytes.
        for (int i = 0; i < Key.Length && i < b.Length; i++) b[i] ^= Key[i];
        return b;
    }

    static void Write(string path, byte[] data)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        File.WriteAllBytes(path, data);
    }

    /// <summary>The manifest bundle in DataDir (LoadManifest reads it without decrypting).</summary>
    void Manifest(IEnumerable<string> lines)
    {
        // Each line names a bundle and, after the colon, its dependencies; this file is written
        // plain, unlike the bundles.
        Write(DataDir + "/Android", Encoding.UTF8.GetBytes("@asset AssetBundleManifest AssetBundleManifest\n" + string.Join("\n", lines) + "\n"));
    }

    /// <summary>A file the asset server stand-in serves under /Android/.</summary>
    void Put(string file, byte[] data)
    {
        Write(Web + "/Android/" + file, data);
    }

    /// <summary>Bundles A and B sharing a dependency, and ResourcesMgr on the kept object as LuaStart adds it.</summary>
    ResourcesMgr Bundles(bool loadManifest = true)
    {
        Manifest(new[] { "ui/a.unity3d: common/shared.unity3d", "ui/b.unity3d: common/shared.unity3d", "common/shared.unity3d:" });
        // A holds three assets of which one is a Sprite, which is why the Lua test expects 3 from
        // LoadAll and 1 from LoadAllSprite.
        Write(DataDir + "/ui/a.unity3d", Bundle("@asset Hero GameObject\nbody: Image\n@asset icon Sprite\n32 32\n@asset note TextAsset\nhello"));
        Write(DataDir + "/ui/b.unity3d", Bundle("@asset other TextAsset\nb"));
        Write(DataDir + "/common/shared.unity3d", Bundle("@asset font TextAsset\nshared"));
        ResourcesMgr mgr = RCoroutine.Temporary.AddComponent<ResourcesMgr>();
        // Without the manifest load, ready starts true and the Until below returns at once; the
        // Lua test then loads the manifest itself.
        bool ready = !loadManifest;
        if (loadManifest) mgr.LoadManifest(LuaTools.ManifestPath, () => ready = true);
        Assert.True(Until(() => ready));
        return mgr;
    }

    /// <summary>The game's data in DataDir: the manifest, every bundle the start loads, the shipped Lua bundle, and files.txt.</summary>
    void Game(string version, params string[] files)
    {
        Write(DataDir + "/lua/lua.unity3d", Bundle(File.ReadAllText(Application.streamingAssetsPath + "/Android/lua/lua.unity3d")));
        Manifest(Startup.Select(n => n + ".unity3d:"));
        foreach (string n in Startup)
            Write(DataDir + "/" + n + ".unity3d", Bundle(n == "logo" ? "@asset logo Texture2D\n16 16" : n == "uiloadingeffect" ? "@asset e0 Sprite\n8 8" : "@asset " + n + " TextAsset\n" + n));
        // files.txt is the version line, then one name|md5|size entry per line, with size in
        // bytes, as 3145728 logged as 3.0M in the last test shows.
        Write(DataDir + "/files.txt", Encoding.UTF8.GetBytes(version + "\n" + string.Join("\n", files) + "\n"));
    }

    /// <summary>Starts as Main does, with the update on.</summary>
    void Start()
    {
        Http(Web);
        LuaConfig.UpdateMode = LuaConfig.LuaBundleMode = true;
        RSingleton<LuaStart>.Instance.LoginLogic();
    }

    [Fact]
    public void LuaLoadsABundleAfterItsDependencyAndGetsItsAssets()
    {
        ResourcesMgr mgr = Bundles(false);
        // Runs through nested Lua callbacks: manifest, then A with shared, then the loads; B is
        // never loaded, so missing is nil and a log line is written.
        Lua.DoString(@"local R = ResourcesMgr.Instance
            R:LoadManifest('Android', function() R:LoadAssetBundle('A', function()
                sharedIn = R:GetAssetBundle('shared') ~= nil
                hero, icon, all, sprites = R:Load('A', 'Hero'), R:LoadSprite('A', 'icon'), R:LoadAll('A'), R:LoadAllSprite('A')
                missing = R:Load('B', 'other')
                R:LoadAllAsync('A', function(objs) async = objs end)
                R:LoadAllSpriteAsync('A', function(objs) asyncSprites = objs end)
            end) end)");
        Assert.True(Until(() => Lua["async"] != null && Lua["asyncSprites"] != null));
        Assert.Equal(true, Eval("sharedIn"));
        Assert.Equal("Hero", ((GameObject)Lua["hero"]).name);
        Assert.Equal("icon", ((Sprite)Lua["icon"]).name);
        // Lua's # yields numbers, which come back as doubles: 3 assets and 1 Sprite in A, both
        // synchronously and asynchronously.
        Assert.Equal(new object[] { 3.0, 1.0, 3.0, 1.0 }, new[] { Eval("#all"), Eval("#sprites"), Eval("#async"), Eval("#asyncSprites") });
        Assert.Null(Eval("missing"));
        Assert.True(Logged("get assetbundle:B not exist"));
        // Lower-case a finds the same bundle as A, just as shared finds common/shared.unity3d.
        Assert.Equal("hello", mgr.Load<TextAsset>("a", "note").text.Trim());
        Assert.Equal(1, mgr.GetAssetBundleInfo("A").referencedCount);
        Assert.Equal(1, mgr.GetAssetBundleInfo("shared").referencedCount);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ASharedDependencyIsCountedPerUserAndKeptUntilTheLastUnloads(bool together)
    {
        ResourcesMgr mgr = Bundles();
        int done = 0;
        mgr.LoadAssetBundle("A", () => done++);
        if (!together) Assert.True(Until(() => done == 1));
        mgr.LoadAssetBundle("B", () => done++);
        Assert.True(Until(() => done == 2));
        // shared counts one user per loaded dependent, here A and B.
        Assert.Equal(2, mgr.GetAssetBundleInfo("shared").referencedCount);
        AssetBundle a = mgr.GetAssetBundle("A");
        mgr.UnloadAssetBundle("A");
        Assert.Null(mgr.GetAssetBundleInfo("A"));
        // The AssetBundle object taken before the unload throws on use, showing A was really
        // unloaded, not just dropped from the table.
        Assert.Throws<InvalidOperationException>(() => a.LoadAllAssets());
        Assert.Equal("shared", mgr.Load<TextAsset>("shared", "font").text.Trim());
        mgr.UnloadAssetBundle("B");
        // Unloading the last dependent frees shared.
        Assert.Null(mgr.GetAssetBundleInfo("shared"));
    }

    [Fact]
    public void ASecondRequestWhileLoadingWaitsAndCountsAsASecondUser()
    {
        ResourcesMgr mgr = Bundles();
        int done = 0;
        mgr.LoadAssetBundle("A", () => done++);
        // This request arrives while A is still loading; it waits for that load instead of logging
        // a duplicate, and adds a second user.
        mgr.LoadAssetBundle("A", () => done++);
        Assert.True(Until(() => done == 2));
        Assert.False(Logged("assetbundle is already exist"));
        Assert.Equal(2, mgr.GetAssetBundleInfo("A").referencedCount);
        mgr.UnloadAssetBundle("A");
        Assert.NotNull(mgr.GetAssetBundle("A"));
        Assert.NotNull(mgr.GetAssetBundle("shared"));
        mgr.UnloadAssetBundle("A");
        Assert.Null(mgr.GetAssetBundleInfo("A"));
        Assert.Null(mgr.GetAssetBundleInfo("shared"));
    }

    [Fact]
    public void UnloadAllUnloadsEverythingAndStopsLaterLoads()
    {
        ResourcesMgr mgr = Bundles();
        int done = 0;
        mgr.LoadAssetBundle("A", () => done++);
        Assert.True(Until(() => done == 1));
        mgr.UnloadAll();
        Assert.Null(mgr.GetAssetBundleInfo("A"));
        Assert.Null(mgr.GetAssetBundleInfo("shared"));
        mgr.LoadAssetBundle("B", () => done++);
        // One frame passes; the load of B neither calls back nor registers, because UnloadAll
        // stops later loads.
        Host.Run(1);
        Assert.Equal(1, done);
        Assert.Null(mgr.GetAssetBundleInfo("B"));
    }

    [Fact]
    public void TheUpdateDownloadsChangedFilesThenTheStartLoadsItsBundles()
    {
        Game("1.0.0", "Android|m1|1048576", "changed.unity3d|c1|1048576");
        Write(DataDir + "/changed.unity3d", Bundle("@asset old TextAsset\nold"));
        // The server's list moves to 1.0.1 and changes only changed.unity3d's md5, from c1 to c2.
        byte[] list = Encoding.UTF8.GetBytes("1.0.1\nAndroid|m1|1048576\nchanged.unity3d|c2|1048576\n");
        Put("files.txt", list);
        // Server copies are named name_md5 with the extension kept after the md5: Android_m1,
        // changed_c2.unity3d.
        Put("Android_m1", File.ReadAllBytes(DataDir + "/Android"));
        Put("changed_c2.unity3d", Bundle("@asset new TextAsset\nnew"));
        var shown = new HashSet<string>();
        GameObject panel = null;
        Start();
        Assert.True(Until(() =>
        {
            if (panel == null && PanelMgr.Instance != null) panel = PanelMgr.Instance.Parent.Find("Alert/LoadingPanel(Clone)")?.gameObject;
            if (panel != null) shown.Add(panel.transform.Find("msg").GetComponent<Text>().text);
            return Logged("lua main start");
        }));
        Assert.Equal(Bundle("@asset new TextAsset\nnew"), File.ReadAllBytes(DataDir + "/changed.unity3d"));
        Assert.Equal(list, File.ReadAllBytes(DataDir + "/files.txt"));
        // Two 1048576-byte entries are fetched (the manifest and changed), so one finished file
        // gives 50%, followed by the speed.
        Assert.Contains(shown, t => Regex.IsMatch(t, @" 50% [\d.]+(KB|M)/s$"));

        // Main.lua loads the start's bundles two at a time; Game.LoadAssetsFinish closes the view.
        Assert.True(AssetsLoader.IsLoading("battleassets.unity3d") && AssetsLoader.IsLoading("battleeffect.unity3d"));
        Assert.False(AssetsLoader.IsLoading("battleui.unity3d"));
        Assert.True(Until(() => panel == null));
        Assert.All(Startup.Skip(2), n => Assert.NotNull(ResourcesMgr.Instance.GetAssetBundleInfo(n)));
        Assert.Null(ResourcesMgr.Instance.GetAssetBundleInfo("uiloadingeffect"));
    }

    [Fact]
    public void OnlyBundlesWithAnotherMd5OrMissingAreDownloadedAndEveryOtherFile()
    {
        Game("1.0.0", "Android|m1|10", "same.unity3d|s1|10", "changed.unity3d|c1|10", "ui/missing.unity3d|x1|10");
        foreach (string f in new[] { "same", "changed", "unlisted" }) Write(DataDir + "/" + f + ".unity3d", Bundle("@asset " + f + " TextAsset\nold"));
        // Against the local list: same keeps s1, changed moves to c2, ui/missing keeps x1 but has
        // no local file, and unlisted is new.
        Put("files.txt", Encoding.UTF8.GetBytes("1.0.1\nAndroid|m1|10\nsame.unity3d|s1|10\nchanged.unity3d|c2|10\nui/missing.unity3d|x1|10\nunlisted.unity3d|u1|10\n"));
        Put("Android_m1", File.ReadAllBytes(DataDir + "/Android"));
        foreach (string f in new[] { "same_s1", "changed_c2", "ui/missing_x1", "unlisted_u1" }) Put(f + ".unity3d", Bundle("@asset new TextAsset\nnew"));
        Start();
        Assert.True(Until(() => Logged("lua main start")));
        // files.txt is fetched in every case, so it is left out; the ordinal sort gives a fixed
        // order to compare.
        var got = Http().Requests.Select(r => r.Path).Where(p => p != "/Android/files.txt").OrderBy(p => p, StringComparer.Ordinal);
        // Only same_s1 is absent: a bundle with an unchanged md5 and a local file is skipped,
        // while the manifest Android is fetched although its md5 is unchanged.
        Assert.Equal(new[] { "/Android/Android_m1", "/Android/changed_c2.unity3d", "/Android/ui/missing_x1.unity3d", "/Android/unlisted_u1.unity3d" }, got);
        Assert.Equal(Bundle("@asset new TextAsset\nnew"), File.ReadAllBytes(DataDir + "/ui/missing.unity3d"));
    }

    /// <summary>
    /// Parameters: server version (null serves no files.txt), carrier network, the dialog answer,
    /// whether the new bundle is served, and the expected outcome.
    /// </summary>
    [Theory]
    [InlineData("1.0.9", false, true, true, "skip")]      // equal version
    [InlineData("1.0.8", false, true, true, "skip")]      // lower version
    [InlineData(null, false, true, true, "skip")]         // no files.txt on the server
    [InlineData("1.0.10", true, true, true, "update")]    // carrier network: asked, yes
    [InlineData("1.0.10", true, false, true, "skip")]     // carrier network: no, not forced
    [InlineData("1.1.0", true, false, true, "restart")]   // carrier network: no, forced
    [InlineData("1.0.10", false, true, false, "skip")]    // download fails, not forced
    [InlineData("2.0.0", false, true, false, "restart")]  // download fails, forced
    public void TheUpdateIsTakenSkippedOrRestartsByVersionNetworkAndAnswer(string web, bool carrier, bool yes, bool served, string outcome)
    {
        // Local version 1.0.9 with one 3145728-byte entry, logged as 3.0M only on a carrier
        // network.
        Game("1.0.9", "changed.unity3d|c1|3145728");
        Write(DataDir + "/changed.unity3d", Bundle("@asset old TextAsset\nold"));
        // Versions compare by number, not text: 1.0.10 is newer than 1.0.9; in these rows 1.1.0
        // and 2.0.0 force a restart, 1.0.10 does not.
        if (web != null) Put("files.txt", Encoding.UTF8.GetBytes(web + "\nchanged.unity3d|c2|3145728\n"));
        if (served) Put("changed_c2.unity3d", Bundle("@asset new TextAsset\nnew"));
        Application.internetReachability = carrier ? NetworkReachability.ReachableViaCarrierDataNetwork : NetworkReachability.ReachableViaLocalAreaNetwork;
        MNP.Choice = yes ? MNDialogResult.OK_OR_YES : MNDialogResult.NO;
        int scene = -1;
        // A restart shows up as a load of scene 0 through this hook; scene stays -1 otherwise.
        Host.LoadScene = i => scene = i;
        Start();
        Assert.True(Until(() => scene >= 0 || Logged("lua main start")));
        Assert.Equal(outcome == "restart", scene == 0);
        Assert.Equal(outcome != "update", File.ReadAllText(DataDir + "/files.txt").StartsWith("1.0.9\n"));
        Assert.Equal(outcome == "update", File.ReadAllBytes(DataDir + "/changed.unity3d").SequenceEqual(Bundle("@asset new TextAsset\nnew")));
        Assert.Equal(carrier, Logged("3.0M"));
        // The MNP message is logged only when a forced update fails to download.
        Assert.Equal(!served && outcome == "restart", Logged("MNP message"));
    }
}
