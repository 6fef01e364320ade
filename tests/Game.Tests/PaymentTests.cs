using System.IO;
using System.Linq;
using System.Threading;
using ServerStub;
using UnityEngine;
using Xunit;

/// <summary>The three pay paths driven from Lua through their wraps, against the unpaid stand-ins.</summary>
public class PaymentTests : GameTest
{
    /// <summary>
    /// The file where the manager keeps orders whose receipt is not yet confirmed. Tests expect it
    /// to be absent when nothing was ever saved, and to hold no orders after a successful check.
    /// </summary>
    string OrderFile => Path.Combine(DataDir, "iap_order.json");

    public PaymentTests()
    {
        // The addresses Main.InitNetConfig forms for the pay server (port 10082).
        ServerConfig.IAPCheckUrl = "http://127.0.0.1:10082" + ServerURLConfig.IAPCheckUrl;
        ServerConfig.IAPPPayUrl = "http://127.0.0.1:10082" + ServerURLConfig.IAPPPayUrl;
    }

    public override void Dispose()
    {
        // "0" is the answer tests that set none rely on, and they read it back as the unpaid
        // state.
        IAPStore.Answer = PayWebView.Answer = "0";
        LuaConfig.useIAP = LuaConfig.IsLog = false;
        LuaConfig.PlayerId = 0;
        base.Dispose();
    }

    /// <summary>Runs frames at the pace of real time, so the server stand-in has time to answer.</summary>
    static void Wait(float seconds) => Until(() => false, seconds);

    /// <summary>Every OnQay state the manager reported, in order, comma-separated.</summary>
    string Paid => (string)Eval("table.concat(got, ',')");

    /// <summary>
    /// Replaces got with an empty table before hooking OnQay, so Paid shows only states reported
    /// after this call. A second Listen on another manager starts the list afresh.
    /// </summary>
    void Listen(string mgr) => Lua.DoString("got = {} " + mgr + ".OnQay = System.Action_int(function(s) table.insert(got, s) end)");

    void StartIAP(bool useIAP = true)
    {
        // Player id 42 is what later arrives as player_id in the receipt check. Init runs after
        // both flags are set, and with useIAP on it checks any orders already in the order file.
        Lua.DoString("LuaConfig.PlayerId = 42 LuaConfig.useIAP = " + (useIAP ? "true" : "false") + " IAPMgr.Instance:Init()");
        Listen("IAPMgr.Instance");
    }

    /// <summary>The receipt checks the server stand-in was sent.</summary>
    static HttpRequestRecord[] Checks(HttpServerStub http) => http.Requests.Where(r => r.Fields.ContainsKey("receipt")).ToArray();

    /// <summary>The order ids in the order file.</summary>
    string[] Saved => LitJson.JsonMapper.ToObject<IAPOrder>(File.ReadAllText(OrderFile)).orderList.Select(o => o.orderId).ToArray();

    [Fact]
    public void IAPPayAnswersUnpaid()
    {
        var http = Http();
        StartIAP();
        Lua.DoString("IAPMgr.Instance:Pay('gold_6')");
        // With the "0" answer the manager reports unpaid, sends no receipt check and writes no
        // order file.
        Assert.True(Until(() => Paid != ""));
        Assert.Equal("0", Paid);
        Assert.Equal("gold_6", IAPStore.LastProduct);
        Assert.Empty(Checks(http));
        Assert.False(File.Exists(OrderFile));
    }

    [Fact]
    public void IAPReceiptIsCheckedAndOnSuccessRemoved()
    {
        var http = Http();
        http.ReceiptValid = r => true;
        StartIAP();
        // The store answer is an order id and a receipt separated by one space; the check posts
        // them as order and receipt.
        IAPStore.Answer = "1000000123 MIIT+ab/c=";
        Lua.DoString("IAPMgr.Instance:Pay('gold_6')");
        Assert.True(Until(() => Paid != ""));
        Assert.Equal("1", Paid);
        var check = Assert.Single(Checks(http));
        Assert.Equal("POST " + ServerURLConfig.IAPCheckUrl, check.Method + " " + check.Path);
        Assert.Equal("1000000123", check.Fields["order"]);
        Assert.Equal("42", check.Fields["player_id"]);
        Assert.Equal("MIIT+ab/c=", check.Fields["receipt"]);
        Assert.Empty(Saved);
    }

    [Theory]
    [InlineData(false)] // the server answers FAIL
    [InlineData(true)]  // the request itself fails
    public void FailedCheckKeepsTheOrderAndChecksItAgainLater(bool requestFails)
    {
        var http = Http();
        string url = ServerConfig.IAPCheckUrl;
        // A path the stub does not serve makes the request itself fail. The saved url is put back
        // once the failure is logged.
        if (requestFails) ServerConfig.IAPCheckUrl = "http://127.0.0.1:10082/missing";
        StartIAP();
        IAPStore.Answer = "1000000124 r124";
        Lua.DoString("IAPMgr.Instance:Pay('gold_6')");
        Assert.True(Until(() => Logged("支付IAP验证请求失败")));
        // After either kind of failure the order stays saved and no state is reported.
        Assert.Equal(new[] { "1000000124" }, Saved);
        Assert.Equal("", Paid);
        float failedAt = Time.time;
        ServerConfig.IAPCheckUrl = url;
        http.ReceiptValid = r => true;
        Assert.True(Until(() => Paid != ""));
        Assert.Equal("1", Paid);
        // The retry comes at least 1.9 s after the failure, and the same order id is sent twice in
        // all, once per attempt.
        Assert.True(Time.time - failedAt >= 1.9f);
        Assert.Equal(new[] { "1000000124", "1000000124" }, Checks(http).Select(c => c.Fields["order"]));
        Assert.Empty(Saved);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void InitChecksTheOrdersSavedByAnEarlierRunOnlyWithIAP(bool useIAP)
    {
        var http = Http();
        http.ReceiptValid = r => true;
        // Writes an order file as if an earlier run had left one unchecked order, in the JSON
        // shape Saved reads.
        Directory.CreateDirectory(DataDir);
        File.WriteAllText(OrderFile, "{\"orderList\":[{\"orderId\":\"77\",\"receipt\":\"r77\",\"playerId\":\"42\"}]}");
        StartIAP(useIAP);
        if (useIAP)
        {
            Assert.True(Until(() => Paid != ""));
            Assert.Equal("1", Paid);
            Assert.Equal("r77", Assert.Single(Checks(http)).Fields["receipt"]);
            Assert.Empty(Saved);
        }
        else
        {
            // Without useIAP nothing should happen, so the test waits a second and then checks
            // that no request went out and the order is still saved.
            Wait(1f);
            Assert.Empty(Checks(http));
            Assert.Equal(new[] { "77" }, Saved);
        }
    }

    [Fact]
    public void OnlyOneCheckRunsAtATime()
    {
        var http = Http();
        var gate = new ManualResetEventSlim();
        // The stub holds the first check open until gate is set, so the second purchase arrives
        // while a check is in flight.
        http.ReceiptValid = r => gate.Wait(10000);
        StartIAP();
        IAPStore.Answer = "A1 rA";
        Lua.DoString("IAPMgr.Instance:Pay('gold_6')");
        Assert.True(Until(() => Checks(http).Length == 1));
        IAPStore.Answer = "A2 rB";
        Lua.DoString("IAPMgr.Instance:Pay('gold_6')");
        // Both orders are saved while the stub has seen one request. The one-second wait shows the
        // second order is held back until the first check answers; after that both are checked in
        // order and removed.
        Assert.True(Until(() => Saved.Length == 2));
        Wait(1);
        Assert.Single(Checks(http));
        gate.Set();
        Assert.True(Until(() => Paid == "1,1"));
        Assert.Equal(new[] { "A1", "A2" }, Checks(http).Select(c => c.Fields["order"]));
        Assert.Empty(Saved);
    }

    [Theory]
    [InlineData("abc")]
    [InlineData("A1 rA extra")]
    public void MalformedStoreAnswerIsLoggedAndDropped(string answer)
    {
        var http = Http();
        StartIAP();
        IAPStore.Answer = answer;
        Lua.DoString("IAPMgr.Instance:Pay('gold_6')");
        // "abc" has no space and "A1 rA extra" has three parts. Either way the answer is logged,
        // and nothing is reported, saved or sent.
        Assert.True(Until(() => Logged("订单拼接出错")));
        Wait(0.3f);
        Assert.Equal("", Paid);
        Assert.False(File.Exists(OrderFile));
        Assert.Empty(Checks(http));
        // A later well-formed purchase still reports, so a bad answer does not leave the manager
        // stuck.
        IAPStore.Answer = "0";
        Lua.DoString("IAPMgr.Instance:Pay('gold_6')");
        Assert.True(Until(() => Paid == "0"));
    }

    [Theory]
    [InlineData("IAPMgr.Instance:Pay('gold_6')", "1")]
    [InlineData("IAPMgr.Instance:Pay('gold_6')", "2")]
    [InlineData("IappPayMgr.Instance:Qay(7, 42)", "1")]
    [InlineData("IappPayMgr.Instance:Qay(7, 42)", "2")]
    public void StoreAndPayPageAnswersMapToSuccessAndCancel(string pay, string answer)
    {
        StartIAP();
        // The text before the colon names the manager, so this second Listen moves the listener to
        // whichever manager the row pays through.
        Listen(pay.Substring(0, pay.IndexOf(':')));
        IAPStore.Answer = PayWebView.Answer = answer;
        Lua.DoString(pay);
        Assert.True(Until(() => Paid != ""));
        Assert.Equal(answer, Paid);
    }

    [Fact]
    public void IappPayOpensThePayPageAndTheUnpaidAnswerClosesIt()
    {
        Listen("IappPayMgr.Instance");
        Lua.DoString("IappPayMgr.Instance:Qay(7, 42)");
        // Qay opens the page at once, with the player and product ids as query parameters; the
        // unpaid answer closes it again.
        Assert.Equal("http://127.0.0.1:10082/game_pay_iapppay.php?player_id=42&product_id=7", PayWebView.Url);
        Assert.True(PayWebView.IsOpen);
        Assert.True(Until(() => Paid != ""));
        Assert.Equal("0", Paid);
        Assert.False(PayWebView.IsOpen);
    }

    [Fact]
    public void IappPayIgnoresASecondQayWhilePaying()
    {
        Listen("IappPayMgr.Instance");
        // Of two Qay calls in one chunk, only the first opens the page and only one state is
        // reported. Once that pay has ended, a new Qay opens the page for product 8.
        Lua.DoString("IappPayMgr.Instance:Qay(7, 42) IappPayMgr.Instance:Qay(8, 42)");
        Assert.EndsWith("product_id=7", PayWebView.Url);
        Assert.True(Until(() => Paid != ""));
        Wait(0.3f);
        Assert.Equal("0", Paid);
        Lua.DoString("IappPayMgr.Instance:Qay(8, 42)");
        Assert.EndsWith("product_id=8", PayWebView.Url);
        Assert.True(Until(() => Paid == "0,0"));
    }

    /// <summary>
    /// The order table QuickMgr.Qay takes; one test sets count to nil to make the formatting fail.
    /// </summary>
    const string Order = "order = { goodsID = 'g1', goodsName = 'Gold', goodsDesc = '60 gold', quantifier = 'piece', count = 1, amount = 6, price = 6, callbackUrl = '', cpOrderID = 'cp-9', extrasParams = 'x' } ";
    const string Role = "QuickMgr.Instance:SetGameInfo({ gameRoleID = '42', gameRoleName = 'Ann', gameRoleLevel = '3', serverID = '1', serverName = 'S1' }) ";

    void StartQuick()
    {
        // Logging is switched on so Logged can see QuickMgr's messages.
        RFramework.RCoroutine.Temporary.AddComponent<QuickMgr>();
        LuaConfig.IsLog = true;
        Listen("QuickMgr.Instance");
    }

    [Fact]
    public void QuickQayWithoutRoleInfoFailsAtOnce()
    {
        StartQuick();
        // Without SetGameInfo the pay reports 0 synchronously, before any frame runs, and not
        // through the SDK's failure callback.
        Lua.DoString(Order + "QuickMgr.Instance:Qay(order)");
        Assert.Equal("0", Paid);
        Wait(0.3f);
        Assert.Equal("0", Paid);
        Assert.False(Logged("OnQayFailed"));
    }

    [Fact]
    public void QuickQayAfterSetGameInfoGoesToTheSdkAndAnswersUnpaid()
    {
        StartQuick();
        Lua.DoString(Role + Order + "QuickMgr.Instance:Qay(order)");
        // With role info set, the call is handed to the SDK, so nothing is reported until frames
        // run.
        Assert.Equal("", Paid);
        Assert.True(Until(() => Paid != ""));
        Assert.Equal("0", Paid);
        Assert.True(Logged("cpOrderId: cp-9"));
    }

    [Fact]
    public void QuickQayWithoutACountIsALuaError()
    {
        StartQuick();
        // pcall catches the Lua error raised when count is nil. The error text mentions format,
        // and no state is reported afterwards.
        Lua.DoString(Role + Order + "order.count = nil ok, err = pcall(QuickMgr.Instance.Qay, QuickMgr.Instance, order)");
        Assert.Equal(false, Eval("ok"));
        Assert.Contains("format", (string)Eval("tostring(err)"));
        Wait(0.3f);
        Assert.Equal("", Paid);
        Assert.False(Logged("OnQayFailed"));
    }
}
