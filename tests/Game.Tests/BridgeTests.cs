/*
 * Drives the game's timer manager, sound manager and Lua helper bridge from Lua script, then
 * checks the outcome in C#. Time passes only through Host.Run and Until, so each assertion follows
 * a known amount of simulated frame time. Encrypted bundles are written into the per-test data
 * folder with a test key, which the constructor swaps in and Dispose restores. Error and Exception
 * log messages are collected so a test can prove that a call raised nothing.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;
using Xunit;

/// <summary>Timers, sound and the Lua bridge, driven from Lua through the wraps on the engine's frames.</summary>
public class BridgeTests : GameTest
{
    /// <summary>
    /// Kept so Dispose can put the shared static key back after the constructor replaces it.
    /// </summary>
    readonly byte[] key = LuaConfig.SecretKey;
    /// <summary>
    /// Collects only Error and Exception messages; the lock is there because the log callback and
    /// the assertions may run on different threads.
    /// </summary>
    readonly List<string> errors = new List<string>();

    public BridgeTests()
    {
        // The key is set before any bundle is written, so Bundle's encryption and the loader's
        // decryption both use this same key.
        LuaConfig.SecretKey = Encoding.ASCII.GetBytes("bridge-tests-xor-key-0123456789a");
        Application.logMessageReceived += OnError;
    }

    void OnError(string message, string stack, LogType type)
    {
        if (type == LogType.Error || type == LogType.Exception) lock (errors) errors.Add(message);
    }

    public override void Dispose()
    {
        // Unsubscribes before base.Dispose, so messages logged while Host.Reset tears down do not
        // reach this list.
        Application.logMessageReceived -= OnError;
        LuaConfig.SecretKey = key;
        base.Dispose();
    }

    // A bundle in the engine's text form, XOR-encrypted as the game's packer writes it.
    void Bundle(string path, string text)
    {
        // The path is relative to the data folder, which is the persistent data path; nested
        // folders such as "sound" are created before the write.
        string file = Path.Combine(DataDir, path);
        Directory.CreateDirectory(Path.GetDirectoryName(file));
        File.WriteAllBytes(file, AssetsLoader.Encrypt(Encoding.UTF8.GetBytes(text)));
    }

    /// <summary>
    /// Joins a Lua table, `got` by default, with commas. An empty table gives "".
    /// </summary>
    string Got(string list = "got") => (string)Eval("table.concat(" + list + ", ',')");

    // ---- timers ----

    [Fact]
    public void TimersFromLuaFireOnceOnTheFrames()
    {
        // Keyed timer 'k' at 0.5 s, three unkeyed Lua timers at 0.2 s, and a C# timer at 0.3 s.
        Lua.DoString(@"got = {}
            TimerMgr.Instance:Add('k', 0.5, function() table.insert(got, 'k') end)
            for i = 1, 3 do TimerMgr.Instance:Add(0.2, function() table.insert(got, 'free' .. i) end) end");
        int cs = 0;
        TimerMgr.Instance.Add(0.3f, () => cs++);
        Host.Run(0.25f);
        // At 0.25 s all three 0.2 s timers have fired; the result is sorted because their firing
        // order is not pinned.
        Assert.Equal(new[] { "free1", "free2", "free3" }, Got().Split(',').OrderBy(s => s));
        // Total 0.4 s: the 0.3 s C# timer has fired once, and 'k' at 0.5 s has not.
        Host.Run(0.15f);
        Assert.Equal(1, cs);
        Assert.DoesNotContain("k", Got().Split(','));
        // Total 0.6 s fires 'k'; the extra second afterwards shows that no timer fires again,
        // leaving 4 entries and cs at 1.
        Host.Run(0.2f);
        Host.Run(1);
        Assert.Equal(4, Got().Split(',').Length);
        Assert.Equal("k", Got().Split(',').Last());
        Assert.Equal(1, cs);
    }

    /// <summary>
    /// Trace: a1 is replaced by a2 under key 'a'; 'b' is removed at 0.2 s, before its 0.5 s; 'r'
    /// fires at 0.3 s and re-adds its own key from inside the callback, so r2 fires at 0.6 s.
    /// Firing order: r1, a2, r2.
    /// </summary>
    [Fact]
    public void SameKeyReplacesATimerAndRemoveStopsIt()
    {
        Lua.DoString(@"got = {}
            local t = LuaHelper.GetTimerManager()
            t:Add('a', 0.5, function() table.insert(got, 'a1') end)
            t:Add('a', 0.5, function() table.insert(got, 'a2') end)
            t:Add('b', 0.5, function() table.insert(got, 'b') end)
            t:Add('r', 0.3, function() table.insert(got, 'r1') t:Add('r', 0.3, function() table.insert(got, 'r2') end) end)");
        Host.Run(0.2f);
        Lua.DoString("TimerMgr.Instance:Remove('b')");
        Host.Run(1);
        Assert.Equal("r1,a2,r2", Got());
    }

    [Fact]
    public void CountdownCallsAtOnceThenEachSecondToZeroUntilRemoved()
    {
        // Countdown 'e' re-adds its own key from its callback after its second call, which must
        // start a fresh countdown.
        Lua.DoString(@"c, d, e = {}, {}, {}
            TimerMgr.Instance:AddCountdown('c', 3, function(n) table.insert(c, n) end)
            TimerMgr.Instance:AddCountdown('d', 3, function(n) table.insert(d, n) end)
            TimerMgr.Instance:AddCountdown('e', 1, function(n) table.insert(e, n)
                if #e == 2 then TimerMgr.Instance:AddCountdown('e', 1, function(m) table.insert(e, 'again' .. m) end) end end)");
        // The first call, with the start value, happens inside AddCountdown itself, before any
        // frame runs.
        Assert.Equal("3", Got("c"));
        Host.Run(0.5f);
        Assert.Equal("3", Got("c"));
        // At 1.5 s there has been one whole second, so c has had 3 and then 2.
        Host.Run(1);
        Assert.Equal("3,2", Got("c"));
        // 'd' is removed after its second call; later frames must leave it at "3,2".
        Lua.DoString("TimerMgr.Instance:RemoveCountdown('d')");
        Host.Run(1);
        Assert.Equal("3,2,1", Got("c"));
        // After 5.5 s, c stops at 0: the last 3 s add only one entry.
        Host.Run(3);
        Assert.Equal("3,2,1,0", Got("c"));
        Assert.Equal("3,2", Got("d"));
        // e counts 1 then 0; its re-added countdown then runs 1 then 0 again.
        Assert.Equal("1,0,again1,again0", Got("e"));
    }

    // ---- sound ----

    // The managers as LuaStart makes them, a bundle "sound/music" with two clips, its manifest loaded.
    void SoundData()
    {
        // The file "Android" at the data root is the manifest: it lists the one bundle. The bundle
        // holds two clips with lengths 2.5 s and 0.5 s.
        Directory.CreateDirectory(DataDir);
        File.WriteAllText(Path.Combine(DataDir, "Android"), "@asset AssetBundleManifest AssetBundleManifest\nsound/music.unity3d:\n");
        Bundle("sound/music.unity3d", "@asset bgm AudioClip\n2.5\n@asset click AudioClip\n0.5\n");
        RFramework.RCoroutine.Temporary.AddComponent<ResourcesMgr>();
        RFramework.RCoroutine.Temporary.AddComponent<SoundMgr>();
        bool ready = false;
        // Until runs frames until the manifest's callback sets ready; playback needs the manifest
        // loaded first.
        ResourcesMgr.Instance.LoadManifest(LuaTools.ManifestPath, () => ready = true);
        Assert.True(Until(() => ready));
    }

    /// <summary>
    /// The objects that one-shot effects play on are found by this name.
    /// </summary>
    static AudioSource[] OneShots() => UnityEngine.Object.FindObjectsOfType<AudioSource>().Where(s => s.gameObject.name == "One shot audio").ToArray();

    [Fact]
    public void SoundPlaysMusicEffectsAndLoopsFromItsBundle()
    {
        SoundData();
        // The model already has a non-looping source, so PlayLoop must reuse and reconfigure it.
        var npc = new GameObject("npc", typeof(AudioSource));  // a model with its own, non-looping source
        Lua["npc"] = npc;
        Lua.DoString(@"snd = LuaHelper.GetSoundManager()
            snd.MusicSoundValue = 0.5
            snd.EffectSoundValue = 0.5
            snd:PlayBackSound('music', 'bgm', 1)");
        var music = SoundMgr.Instance.GetComponent<AudioSource>();
        Assert.True(Until(() => music.isPlaying));
        Assert.Equal("bgm", music.clip.name);
        // Music volume is MusicSoundValue × the call's 1: 0.5 × 1 = 0.5.
        Assert.Equal(0.5f, music.volume);
        // IsPlayBackSound returns 1 while playing, 0 after a stop, and -1 when the clip was
        // missing.
        Assert.Equal(1.0, Eval("snd:IsPlayBackSound()"));
        Assert.Equal(2.5, (double)Eval("snd:GetBackSoundLength()"), 3);

        float asked = Time.time;
        Lua.DoString("snd:Play('music', 'click', 0.8, 0.3)");
        Assert.True(Until(() => OneShots().Length > 0));
        // The effect was asked for with a 0.3 s delay; the 1 ms slack covers float rounding in
        // Time.time.
        Assert.True(Time.time - asked >= 0.3f - 1e-3f);
        Assert.Equal("click", OneShots()[0].clip.name);
        // Effect volume is the given 0.8 × EffectSoundValue 0.5 = 0.4.
        Assert.Equal(0.4f, OneShots()[0].volume, 3);

        Lua.DoString("snd:PlayLoop(npc, 'music', 'click', 0.6)");
        Assert.True(Until(() => npc.GetComponent<AudioSource>() != null && npc.GetComponent<AudioSource>().isPlaying));
        Host.Run(1);
        var loop = npc.GetComponent<AudioSource>();
        Assert.True(loop.isPlaying && loop.loop);
        // Loop volume is 0.6 × EffectSoundValue 0.5 = 0.3.
        Assert.Equal(0.3f, loop.volume, 3);
        Lua.DoString("snd:StopLoop(npc) snd:StopBackSound()");
        Assert.False(loop.isPlaying);
        // StopLoop also clears the clip, not only the playing state.
        Assert.Null(loop.clip);
        Assert.Equal(0.0, Eval("snd:IsPlayBackSound()"));
    }

    [Fact]
    public void SoundSettingsAreKeptForTheNextStart()
    {
        SoundData();
        Lua.DoString(@"snd = SoundMgr.Instance
            snd.MusicSoundValue = 0.4
            snd.EffectSoundValue = 0.6
            snd.IsOpenMusicSound = false
            snd.IsOpenEffectSound = false
            snd:PlayBackSound('music', 'bgm', 1)");
        var music = SoundMgr.Instance.GetComponent<AudioSource>();
        Assert.True(Until(() => music.isPlaying));
        // Music switched off gives volume 0, even though MusicSoundValue is 0.4.
        Assert.Equal(0f, music.volume);

        // Host.Reset clears the scene; a new SoundMgr must read back the values that were set
        // before it.
        Host.Reset();
        var again = new GameObject("next start").AddComponent<SoundMgr>();
        Assert.Same(again, SoundMgr.Instance);
        Assert.Equal(0.4f, again.MusicSoundValue);
        Assert.Equal(0.6f, again.EffectSoundValue);
        Assert.False(again.IsOpenMusicSound);
        Assert.False(again.IsOpenEffectSound);
        // Turning music back on restores volume to the kept 0.4.
        again.IsOpenMusicSound = true;
        Assert.Equal(0.4f, again.GetComponent<AudioSource>().volume);
    }

    [Fact]
    public void SilencedEffectsAndMissingClipsPlayNothingAndRaiseNothing()
    {
        SoundData();
        var npc = new GameObject("npc");
        Lua["npc"] = npc;
        Lua.DoString(@"snd = SoundMgr.Instance
            snd:SetPlay(false)
            snd:Play('music', 'click', 1, 0)
            snd:PlayLoop(npc, 'music', 'click', 1)");
        Host.Run(0.5f);
        Assert.Empty(OneShots());
        Assert.Null(npc.GetComponent<AudioSource>());

        // The clip name 'nope' is not in the bundle.
        Lua.DoString("snd:SetPlay(true) snd:Play('music', 'nope', 1, 0) snd:PlayBackSound('music', 'nope', 1)");
        Host.Run(0.5f);
        Assert.Empty(OneShots());
        Assert.Equal(-1.0, Eval("snd:IsPlayBackSound()"));
        Assert.Equal(0.0, Eval("snd:GetBackSoundLength()"));
        // A real clip played afterwards shows that the silence came from the missing clip and not
        // from a broken path; the empty error list shows nothing was logged as an error.
        Lua.DoString("snd:Play('music', 'click', 1, 0)");
        Assert.True(Until(() => OneShots().Length == 1));
        Assert.Empty(errors);
    }

    // ---- the bridge ----

    [Fact]
    public void CallMethodAndAnimationEventsReachLuaModules()
    {
        Lua.DoString(@"got = {}
            M = { f = function(n, s) table.insert(got, n .. s) end }
            SecretAreaPanel = { OnChangeDiceImg = function() table.insert(got, 'dice') end }");
        // The later calls name a missing function and a missing module, and both must do nothing;
        // only "1a" (n .. s) comes from here.
        LuaTools.CallMethod("M", "f", 1, "a");
        LuaTools.CallMethod("M", "absent", 2, "b");
        LuaTools.CallMethod("Absent", "f", 3, "c");
        // SendMessage on an AnimationEvent component reaches the global Lua table SecretAreaPanel.
        new GameObject("dice").AddComponent<global::AnimationEvent>().gameObject.SendMessage("OnChangeDiceImg");
        Assert.Equal("1a,dice", Got());
    }

    [Fact]
    public void LuaHelperGivesManagersTypesCallbacksAndPrefs()
    {
        RFramework.RCoroutine.Temporary.AddComponent<ResourcesMgr>();
        RFramework.RCoroutine.Temporary.AddComponent<SoundMgr>();
        var lua = Eval("LuaHelper.GetLuaManager()");
        Assert.Same(LuaMgr.Instance, lua);
        Assert.Same(TimerMgr.Instance, Eval("LuaHelper.GetTimerManager()"));
        Assert.Same(SoundMgr.Instance, Eval("LuaHelper.GetSoundManager()"));
        Assert.Same(ResourcesMgr.Instance, Eval("LuaHelper.GetResManager()"));
        Assert.Equal(typeof(GameObject), Eval("LuaHelper.GetType('UnityEngine.GameObject')"));
        // With an assembly name, a game type is found; without one (next line), only engine types
        // resolve and the game type gives nil.
        Assert.Equal(typeof(LuaMgr), Eval("LuaHelper.GetType('LuaMgr', 'Assembly-CSharp')"));
        Assert.Null(Eval("LuaHelper.GetType('LuaMgr')"));

        Lua.DoString(@"got = {}
            LuaHelper.OnCallLuaFunc('a\0b', function(s) table.insert(got, #s) end)
            LuaHelper.OnJsonCallFunc('{""id"":7}', function(s) table.insert(got, s) end)");
        Assert.Equal("3,{\"id\":7}", Got());

        // Before anything is set, defaults apply: false and 0 unless given, and "" for a string.
        Assert.Equal("false,true,0,2.5,", Eval(@"tostring(LuaHelper.GetBool('b')) .. ',' .. tostring(LuaHelper.GetBool('b', true)) .. ','
            .. LuaHelper.GetFloat('f') .. ',' .. LuaHelper.GetFloat('f', 2.5) .. ',' .. LuaHelper.GetString('s')"));
        Lua.DoString("LuaHelper.SetBool('b', false) LuaHelper.SetFloat('f', 0.25) LuaHelper.SetString('s', 'x')");
        // Once set, the stored values win over the passed defaults.
        Assert.Equal("false,false,0.25,0.25,x", Eval(@"tostring(LuaHelper.GetBool('b')) .. ',' .. tostring(LuaHelper.GetBool('b', true)) .. ','
            .. LuaHelper.GetFloat('f') .. ',' .. LuaHelper.GetFloat('f', 2.5) .. ',' .. LuaHelper.GetString('s')"));
    }

    [Fact]
    public void DelegateFactoriesCallBackIntoLua()
    {
        // TweenCallback(obj.done, obj) binds obj as self, so the callback inserts obj.name.
        Lua.DoString(@"got = {}
            obj = { name = 'self' }
            function obj.done(self) table.insert(got, self.name) end
            onInt = System.Action_int(function(i) table.insert(got, i) end)
            onAction = UnityEngine.Events.UnityAction(function() table.insert(got, 'ua') end)
            onTween = DG.Tweening.TweenCallback(obj.done, obj)
            getter = DG.Tweening.Core.DOGetter_float(function() return 2.5 end)");
        ((Action<int>)Lua["onInt"])(7);
        ((UnityEngine.Events.UnityAction)Lua["onAction"])();
        ((DG.Tweening.TweenCallback)Lua["onTween"])();
        Assert.Equal(2.5f, ((DG.Tweening.Core.DOGetter<float>)Lua["getter"])());
        Assert.Equal("7,ua,self", Got());
    }

    [Fact]
    public void LanguageSetIsSeenAfterGetLanguage()
    {
        // SetLanguage alone does not change LuaConfig.Language; the value appears only after
        // GetLanguage.
        LuaConfig.Language = 1;
        Lua.DoString("LuaConfig.SetLanguage(3)");
        Assert.Equal(1.0, Eval("LuaConfig.Language"));
        Lua.DoString("LuaConfig.GetLanguage()");
        Assert.Equal(3.0, Eval("LuaConfig.Language"));
    }

    [Fact]
    public void BundleModeRequiresLuaFromEncryptedBundlesInDataPath()
    {
        LuaConfig.LuaBundleMode = true;
        // lua.unity3d holds Main; lua_game.unity3d holds the modules under game/, with names
        // ending in .lua.bytes.
        Bundle("lua/lua.unity3d", "@asset Main.lua.bytes TextAsset\nfunction Main() print('bundle main') end\n");
        Bundle("lua/lua_game.unity3d", "@asset util.lua.bytes TextAsset\nreturn { v = 42 }\n");
        Assert.Equal(42.0, Eval("require('game.util').v"));
        // The dotted name and the slash form with ".lua" reach the same module.
        Assert.Equal(42.0, Eval("require('game/util.lua').v"));
        Assert.True(Logged("bundle main"));
        // No bundle holds this module, so require fails; pcall turns the failure into false.
        Assert.False((bool)Eval("pcall(require, 'Robot.Robot')"));
    }

    [Fact]
    public void QueueOfStringsWorksFromLua()
    {
        // Trace: after a and b, Count 2; Dequeue gives a; Peek gives b; Contains b is true and a
        // is false; after c the array is b|c with Count 2; Dequeue on the cleared queue fails, so
        // pcall gives false.
        Assert.Equal("2,a,b,true,false,b|c,2,false", Eval(@"(function()
            local q = Queue_string.New()
            q:Enqueue('a') q:Enqueue('b')
            local r = { q.Count, q:Dequeue(), q:Peek(), tostring(q:Contains('b')), tostring(q:Contains('a')) }
            q:Enqueue('c')
            table.insert(r, table.concat(q:ToArray(), '|'))
            table.insert(r, q.Count)
            q:Clear()
            table.insert(r, tostring(pcall(q.Dequeue, q)))
            return table.concat(r, ',') end)()"));
    }
}
