using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using LuaInterface;
using ServerStub;
using UnityEngine;

// The engine stand-in is one static world: the tests run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of the tests: a clean engine and data folder per test, the log, the game's Lua state as
/// LuaMgr starts it, and the servers' stand-in on loopback ports with the code's fixed addresses
/// pointed at it.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected readonly string DataDir = Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString("N"));
    protected readonly List<string> Log = new List<string>();
    HttpServerStub http;
    GameServerStub game;
    LuaState lua;

    protected GameTest()
    {
        Host.Reset();
        Application.persistentDataPath = DataDir;
        Application.isEditor = true;
        Application.platform = RuntimePlatform.LinuxEditor;
        LuaConfig.LuaBundleMode = false;
        Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        // Host.Reset stops loads midway; the loader's static record of them goes too.
        ((System.Collections.IDictionary)typeof(AssetsLoader).GetField("_onLoadAssetsDict", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        // So do the actions an earlier test's workers left for the main thread.
        ((System.Collections.IList)typeof(RFramework.Tool.RLoom).GetField("_queue", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        Application.logMessageReceived += OnLog;
    }

    void OnLog(string message, string stack, LogType type)
    {
        lock (Log) Log.Add(message);
    }

    /// <summary>The game's Lua state: LuaMgr on the kept object, started as the game starts it.</summary>
    protected LuaState Lua
    {
        get
        {
            if (lua == null)
            {
                LuaMgr mgr = LuaMgr.Instance != null ? LuaMgr.Instance : RFramework.RCoroutine.Temporary.AddComponent<LuaMgr>();
                if (typeof(LuaMgr).GetField("_lua", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mgr) == null) mgr.InitStart();
                lua = (LuaState)typeof(LuaMgr).GetField("_lua", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(mgr);
            }
            return lua;
        }
    }

    /// <summary>The value of a Lua expression.</summary>
    protected object Eval(string expression)
    {
        Lua.DoString("__result = " + expression);
        return Lua["__result"];
    }

    /// <summary>The HTTP stand-in (DNS, login server, asset files from <paramref name="files"/>).</summary>
    protected HttpServerStub Http(string files = null)
    {
        if (http == null)
        {
            http = new HttpServerStub(files);
            http.Start(0);
            string to = "=127.0.0.1:" + http.Port;
            Environment.SetEnvironmentVariable("UNITY_HOSTS", "119.29.29.29" + to + ",203.0.113.10" + to + ",192.168.3.41" + to
                + ",assets-cdn.example" + to + ",assets-mirror.example" + to + ",127.0.0.1:10081" + to + ",127.0.0.1:10082" + to);
        }
        return http;
    }

    /// <summary>The game's TCP server stand-in.</summary>
    protected GameServerStub GameServer
    {
        get
        {
            if (game == null)
            {
                game = new GameServerStub();
                game.Start(0);
            }
            return game;
        }
    }

    /// <summary>Runs frames, keeping pace with real time, until the condition holds.</summary>
    protected static bool Until(Func<bool> done, float seconds = 10)
    {
        return Host.RunUntil(done, seconds);
    }

    protected bool Logged(string text)
    {
        lock (Log) return Log.Exists(l => l.Contains(text));
    }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Host.Reset();
        if (http != null) http.Stop();
        if (game != null) game.Stop();
        Environment.SetEnvironmentVariable("UNITY_HOSTS", null);
        try { Directory.Delete(DataDir, true); } catch (IOException) { }
    }
}
