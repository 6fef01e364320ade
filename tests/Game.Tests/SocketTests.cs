/*
 * These tests start SocketMgr and RobotSocketMgr from Lua against the in-process GameServer, and
 * check two sides: the frames each GameConnection records, and the calls the Lua SocketClient
 * table logs into the `calls` list. Connect loads the Client script with host and port, adds
 * SocketMgr to the kept object and starts the link. Verified builds on it, waits for the first
 * VerifySuccess and returns the only server connection. Timing is checked by polling with Until
 * and Wait, so each claim that nothing more happened comes after a quiet Wait. Frame builds raw
 * server bytes so a test can write partial or merged reads.
 */
using System;
using System.Diagnostics;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using RFramework;
using ServerStub;
using UnityEngine;
using Xunit;

/// <summary>The game's server link (SocketMgr) and the robots (RobotSocketMgr), driven from Lua against the game server stand-in.</summary>
public class SocketTests : GameTest
{
    // The Lua module SocketMgr calls back: each call is kept as "Name arg ...", and ReConnect connects again as the game does.
    const string Client = @"
calls = {}
SocketClient = {}
for _, name in ipairs({ 'VerifySuccess', 'OnReceive', 'ConnectMessage', 'ReConnect', 'ServerDisconnect', 'ServerNoRespond', 'Disconnect' }) do
    SocketClient[name] = function(...)
        local line = name
        for i = 1, select('#', ...) do line = line .. ' ' .. tostring(select(i, ...)) end
        table.insert(calls, line)
        if name == 'ReConnect' then SocketMgr.Instance:Connect(host, port) end
    end
end";

    string[] Calls()
    {
        // Eval returns the Lua list joined by newlines. An empty list gives an empty string, which
        // Split would turn into one empty entry, so the length check returns no entries instead.
        var all = (string)Eval("table.concat(calls, '\\n')");
        return all.Length == 0 ? new string[0] : all.Split('\n');
    }

    int Count(string call)
    {
        // This matches the bare name or the name followed by arguments. Count("ConnectMessage")
        // therefore counts both "ConnectMessage true" and "ConnectMessage false", while
        // Count("ConnectMessage true") counts only the first kind.
        return Calls().Count(c => c == call || c.StartsWith(call + " "));
    }

    static void Wait(float seconds)
    {
        // Until with a condition that never holds runs for the whole time and keeps the game
        // ticking. Its false result is ignored.
        Until(() => false, seconds);
    }

    // A game message frame as the server writes it: header, child type, UTF-8 text, '\r'.
    static byte[] Frame(short child, string text)
    {
        // The child type comes first in BitConverter byte order. The tests expect 10, 0 for child
        // 10.
        var body = BitConverter.GetBytes(child).Concat(Encoding.UTF8.GetBytes(text)).ToArray();
        // The length field counts only the body (child type plus text), not the header or the end
        // byte. For example, Frame(20, "{\"first\":true}") has a 2 + 14 = 16 byte body, so the
        // whole frame is 1 + 2 + 3 + 16 + 1 = 23 bytes.
        return new byte[] { 4 }.Concat(BitConverter.GetBytes((ushort)body.Length)).Concat(new byte[] { 1, 1, 0 })
            .Concat(body).Concat(new[] { (byte)'\r' }).ToArray();
    }

    // SocketMgr on the kept object as LuaStart makes it; Lua starts the link.
    SocketMgr Connect(int port, string host = "127.0.0.1")
    {
        // The host is quoted as a Lua string and the Client script is appended, so the globals
        // host and port exist before ReConnect uses them.
        Lua.DoString("port = " + port + " host = '" + host + "'" + Client);
        var mgr = RCoroutine.Temporary.AddComponent<SocketMgr>();
        // The player id is set before Connect. The first test expects the server to read 4321 from
        // the handshake.
        LuaConfig.PlayerId = 4321;
        Lua.DoString("SocketMgr.Instance:Connect(host, port)");
        return mgr;
    }

    GameConnection Verified()
    {
        Connect(GameServer.Port);
        // This waits up to 5 s for exactly one VerifySuccess. Single then throws if the server
        // holds anything other than one connection.
        Assert.True(Until(() => Count("VerifySuccess") == 1, 5));
        return GameServer.Connections.Single();
    }

    [Fact]
    public void ConnectSendsVerifyThenTheKeyWithThePlayerIdAndTellsLua()
    {
        var link = Verified();
        var frames = link.Frames;
        // The handshake is two type-2 frames sent before any message: a fixed 10-byte body, then a
        // 13-byte body starting with 1.
        Assert.Equal(2, frames[0].Type);
        Assert.Equal(new byte[] { 0, 0, 0, 0, 0, 0, 0, 0, 0, 1 }, frames[0].Body);
        Assert.Equal(2, frames[1].Type);
        Assert.Equal(13, frames[1].Body.Length);
        Assert.Equal(1, frames[1].Body[0]);
        Assert.Equal(4321, link.PlayerId);
        Assert.Equal(new[] { "VerifySuccess" }, Calls());
    }

    [Fact]
    public void SendFramesEachMessageAndLuaGetsEachAnswerInOrder()
    {
        var link = Verified();
        Lua.DoString("SocketMgr.Instance:Send(10, '{\"a\":1}') SocketMgr.Instance:Send(11, 'ab') SocketMgr.Instance:Send(12, '分')");
        Assert.True(Until(() => Count("OnReceive") == 3, 5));
        var sent = link.Frames.Where(f => f.Type == 4).ToArray();
        // Message frames after the handshake are numbered 1, 2, 3, one per Send, and each carries
        // a Check of 1.
        Assert.Equal(new[] { 1, 2, 3 }, sent.Select(f => f.Sequence));
        Assert.All(sent, f => Assert.Equal(1, f.Check));
        Assert.Equal(new byte[] { 10, 0, (byte)'{', (byte)'"', (byte)'a', (byte)'"', (byte)':', (byte)'1', (byte)'}' }, sent[0].Body);
        Assert.Equal(new byte[] { 11, 0, (byte)'a', (byte)'b' }, sent[1].Body);
        // '分' encodes in UTF-8 as E5 88 86, after the child type 12, 0.
        Assert.Equal(new byte[] { 12, 0, 0xE5, 0x88, 0x86 }, sent[2].Body);
        Assert.Equal(new[] { "VerifySuccess", "OnReceive 10 {\"a\":1}", "OnReceive 11 ab", "OnReceive 12 分" }, Calls());
    }

    [Fact]
    public void AnswersSplitAcrossReadsOrSharingOneReadArriveWhole()
    {
        var link = Verified();
        byte[] a = Frame(20, "{\"first\":true}"), b = Frame(21, "second"), c = Frame(22, "third");
        // The first write holds only 3 bytes: the leading byte and the two length bytes. The next
        // 8 add the three header bytes, the child type and three text bytes. After 11 bytes the
        // frame is still incomplete, so no OnReceive may fire yet.
        link.Write(a.Take(3).ToArray());
        Wait(0.2f);
        link.Write(a.Skip(3).Take(8).ToArray());
        Wait(0.2f);
        Assert.Equal(0, Count("OnReceive"));
        // The rest of a, all of b and c without its end byte in one write.
        link.Write(a.Skip(11).Concat(b).Concat(c.Take(c.Length - 1)).ToArray());
        // The merged write completes a and b, but c still lacks its '\r'. The quiet 0.3 s that
        // follows shows c is not handed over early.
        Assert.True(Until(() => Count("OnReceive") == 2, 3));
        Wait(0.3f);
        Assert.Equal(2, Count("OnReceive"));
        link.Write(new[] { (byte)'\r' });
        Assert.True(Until(() => Count("OnReceive") == 3, 3));
        // Skip(1) drops the VerifySuccess from the handshake.
        Assert.Equal(new[] { "OnReceive 20 {\"first\":true}", "OnReceive 21 second", "OnReceive 22 third" }, Calls().Skip(1));
    }

    [Fact]
    public void FramesTheReceiveThreadWritesWhileTheMainThreadReadsAreAllKept()
    {
        // This test uses ByteBuffer alone, with no socket: one thread writes 20000 whole frames
        // while this loop reads them on the test thread.
        var buffer = new ByteBuffer();
        byte[] frame = Frame(23, "abc");
        const int count = 20000;
        new Thread(() => { for (int i = 0; i < count; i++) buffer.WriteByte(frame); }).Start();
        int read = 0;
        var clock = Stopwatch.StartNew();
        while (read < count && clock.Elapsed.TotalSeconds < 10)
        {
            // A read is tried only once a whole frame's bytes are buffered. A 5-byte result is the
            // child type (2 bytes) plus "abc" (3 bytes). The 10 s clock makes lost frames fail the
            // assertion instead of hanging.
            if (buffer.Length >= frame.Length && buffer.ReadByte().Length == 5) read++;
        }
        Assert.Equal(count, read);
    }

    [Fact]
    public void ARelatedSendShowsTheWaitingPromptPastThreeTenthsOfASecondUntilItsAnswer()
    {
        var link = Verified();
        // With answers off, AddRelateMsg(10, 10) links message 10 to answer 10. The unrelated Send
        // of 11 shows no prompt even after 0.5 s.
        GameServer.AnswerMessages = false;
        Lua.DoString("SocketMgr.Instance:AddRelateMsg(10, 10) SocketMgr.Instance:Send(11, 'x')");
        Wait(0.5f);
        Assert.Equal(0, Count("ConnectMessage"));
        Lua.DoString("SocketMgr.Instance:Send(10, 'y')");
        // Right after sending 10 there is no prompt at 0.2 s. It appears within the next second,
        // past 0.3 s.
        Wait(0.2f);
        Assert.Equal(0, Count("ConnectMessage"));
        Assert.True(Until(() => Count("ConnectMessage true") == 1, 1));
        // The answer frame for child 10 hides the prompt, and the Lua log shows the answer
        // arriving before "ConnectMessage false".
        link.Write(Frame(10, "y"));
        Assert.True(Until(() => Count("ConnectMessage false") == 1, 2));
        Wait(0.2f);
        Assert.Equal(new[] { "VerifySuccess", "ConnectMessage true", "OnReceive 10 y", "ConnectMessage false" }, Calls());
    }

    // The one slow test: the code's 5 s heartbeat, answered, then unanswered (about 17 s).
    [Fact]
    public void HeartbeatGoesOutEveryFiveSecondsAndAServerThatStopsAnsweringIsReconnected()
    {
        var link = Verified();
        // A ping is a type-4 frame with child type 999 and empty text.
        Func<int> pings = () => link.Frames.Count(f => f.Type == 4 && f.ChildType == 999 && f.Text == "");
        var clock = Stopwatch.StartNew();
        Assert.True(Until(() => pings() == 1, 6));
        // The first ping goes out between 4.5 and 6 s after verification. The second, now
        // unanswered, comes near 10 s.
        Assert.InRange(clock.Elapsed.TotalSeconds, 4.5, 6);
        GameServer.AnswerHeartbeats = false;
        Assert.True(Until(() => pings() == 2, 6));
        Assert.InRange(clock.Elapsed.TotalSeconds, 9.5, 11);
        Assert.Equal(new[] { "VerifySuccess" }, Calls());
        // The unanswered ping is noticed at the next tick; the reconnect follows a second later.
        Assert.True(Until(() => Count("ReConnect") == 1, 7));
        // The missed answer is noticed at the next 5 s tick, near 15 s, and ReConnect follows
        // about a second later.
        Assert.InRange(clock.Elapsed.TotalSeconds, 15.5, 17);
        Assert.True(Until(() => Count("VerifySuccess") == 2, 5));
        Wait(1.5f);
        Assert.Equal(new[] { "VerifySuccess", "ReConnect", "VerifySuccess" }, Calls());
        // The reconnect opens a second server connection rather than reusing the first.
        Assert.Equal(2, GameServer.Connections.Length);
    }

    [Fact]
    public void AServerThatClosesTheLinkIsReconnectedWithoutABusyLoop()
    {
        Verified();
        // DropAll closes the link from the server side.
        GameServer.DropAll();
        Assert.True(Until(() => Count("ReConnect") == 1, 4));
        Assert.True(Until(() => Count("VerifySuccess") == 2, 4));
        Wait(1.5f);
        Assert.Equal(new[] { "VerifySuccess", "ReConnect", "VerifySuccess" }, Calls());
        Assert.Equal(2, GameServer.Connections.Length);
        // Log is locked because other threads append to it. Exactly one receive-error line must
        // appear across the drop and the reconnect.
        lock (Log) Assert.Single(Log, l => l.StartsWith("socket receive Error"));
    }

    [Fact]
    public void AServerCloseWithTheNetworkDownTellsLuaAndReconnectsOnceTheNetworkIsBack()
    {
        Verified();
        // With reachability off before the drop, Lua is told Disconnect and no ReConnect comes,
        // even 1.5 s later.
        Application.internetReachability = NetworkReachability.NotReachable;
        GameServer.DropAll();
        Assert.True(Until(() => Count("Disconnect") == 1, 3));
        Wait(1.5f);
        Assert.Equal(0, Count("ReConnect"));
        // Once the network is reachable again, ReConnect and a second VerifySuccess follow without
        // any further call from the test.
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        Assert.True(Until(() => Count("VerifySuccess") == 2, 4));
        Assert.Equal(new[] { "VerifySuccess", "Disconnect", "ReConnect", "VerifySuccess" }, Calls());
    }

    // A loopback port where nothing listens.
    static int FreePort()
    {
        // Port 0 lets the system pick a free loopback port. Stopping the listener leaves nothing
        // there, so connects to it are refused.
        var free = new TcpListener(IPAddress.Loopback, 0);
        free.Start();
        int port = ((IPEndPoint)free.LocalEndpoint).Port;
        free.Stop();
        return port;
    }

    [Theory]
    [InlineData("127.0.0.1")]
    [InlineData("nohost.invalid")]  // the lookup fails
    public void WithNoServerItGivesUpAfterTheAllowedReconnects(string host)
    {
        // Whether the connect is refused or the name lookup fails, the manager tries three
        // ReConnects, then reports ServerDisconnect and stops. No VerifySuccess ever appears.
        Connect(FreePort(), host);
        Assert.True(Until(() => Count("ServerDisconnect") == 1, 15));
        Wait(1.5f);
        Assert.Equal(new[] { "ReConnect", "ReConnect", "ReConnect", "ServerDisconnect" }, Calls());
    }

    [Fact]
    public void GameQuitTellsLuaOnceClosesSocketAndThreadAndNothingFollows()
    {
        var link = Verified();
        // The private receive thread is read by reflection so the test can check that it ends.
        var thread = (Thread)typeof(SocketMgr).GetField("_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SocketMgr.Instance);
        Lua.DoString("SocketMgr.Instance:GameQuit()");
        // ServerNoRespond is checked right after the call with no wait, so GameQuit reports it
        // before returning.
        Assert.Equal(new[] { "VerifySuccess", "ServerNoRespond" }, Calls());
        Assert.True(Until(() => link.Closed && !thread.IsAlive, 2));
        // A second GameQuit and a late Send must add no call, no connection and no type-4 frame.
        Lua.DoString("SocketMgr.Instance:GameQuit() SocketMgr.Instance:Send(10, 'late')");
        Wait(1.5f);
        Assert.Equal(new[] { "VerifySuccess", "ServerNoRespond" }, Calls());
        Assert.Single(GameServer.Connections);
        Assert.DoesNotContain(link.Frames, f => f.Type == 4);
    }

    [Fact]
    public void QuitDestroysSocketMgrWhichClosesTheLinkAndEndsItsThread()
    {
        var link = Verified();
        var thread = (Thread)typeof(SocketMgr).GetField("_thread", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(SocketMgr.Instance);
        Application.Quit();
        // Unity's == treats the destroyed SocketMgr as null, so Application.Quit has destroyed it
        // by the time it returns.
        Assert.True(SocketMgr.Instance == null);
        Assert.True(Until(() => link.Closed && !thread.IsAlive, 2));
    }

    [Fact]
    public void SendBeforeTheLinkIsVerifiedSendsNothingAndWarns()
    {
        Connect(GameServer.Port);
        // A Send before the handshake only logs the warning asserted below. Nothing is queued:
        // even after verification, no type-4 frame reaches the server.
        Lua.DoString("SocketMgr.Instance:Send(10, 'early')");
        Assert.True(Logged("没连接到服务器"));
        Assert.True(Until(() => Count("VerifySuccess") == 1, 5));
        Wait(0.3f);
        Assert.DoesNotContain(GameServer.Connections.Single().Frames, f => f.Type == 4);
    }

    [Fact]
    public void RobotsEachFinishTheirHandshakeAndSendOnTheirOwnLink()
    {
        RCoroutine.Temporary.AddComponent<RobotSocketMgr>();
        // Each pass sets OnConnect before its Connect, and each closure keeps its own id, so each
        // link reports once with its own player.
        Lua.DoString("port = " + GameServer.Port + @"
connected = {}
local mgr = RobotSocketMgr.Instance
for _, id in ipairs({ 1001, 1002 }) do
    mgr.OnConnect = function() table.insert(connected, id) end
    mgr:Connect('127.0.0.1', port, id)
end");
        Assert.True(Until(() => (double)Eval("#connected") == 2, 5));
        Lua.DoString("RobotSocketMgr.Instance:Send(1001, 10, 'from 1001') RobotSocketMgr.Instance:Send(1002, 10, 'from 1002')"
            + " RobotSocketMgr.Instance:Connect('127.0.0.1', port, 1001)");
        Assert.True(Until(() => GameServer.Connections.Count(c => c.Frames.Any(f => f.Type == 4)) == 2, 3));
        Wait(1);
        Assert.Equal(2, GameServer.Connections.Length);
        Assert.Equal(2, (double)Eval("#connected"));
        // Each connection carries exactly one child-10 message, and its text names that
        // connection's own player id.
        Assert.All(GameServer.Connections, c => Assert.Equal(new[] { "from " + c.PlayerId }, c.Frames.Where(f => f.Type == 4 && f.ChildType == 10).Select(f => f.Text)));
    }

    [Fact]
    public void RobotsWhoseConnectFailsTellLuaOnTheMainThread()
    {
        RCoroutine.Temporary.AddComponent<RobotSocketMgr>();
        // OnConnect is also the callback for a failed connect here, with one closure per id.
        Lua.DoString("port = " + FreePort() + @"
failed = {}
local mgr = RobotSocketMgr.Instance
for _, id in ipairs({ 1001, 1002, 1003 }) do
    mgr.OnConnect = function() table.insert(failed, id) end
    mgr:Connect('127.0.0.1', port, id)
end");
        // Sleep blocks the main thread, so no frames run. Failed connects are therefore not
        // reported until the game ticks again, and #failed stays 0.
        Thread.Sleep(500);
        Assert.Equal(0, (double)Eval("#failed"));
        Assert.True(Until(() => (double)Eval("#failed") == 3, 2));
        // The three failures may arrive in any order, so they are sorted before comparing.
        Lua.DoString("table.sort(failed)");
        Assert.Equal("1001 1002 1003", Eval("table.concat(failed, ' ')"));
    }
}
