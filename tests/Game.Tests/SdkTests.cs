using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using cn.sharesdk.unity3d;
using quicksdk;
using RFramework;
using UnityEngine;
using UnityEngine.Android;
using UnityEngine.SceneManagement;
using Xunit;

/// <summary>The channel SDKs, sharing, analytics, crash reports, statistics and the native map, driven from Lua.</summary>
public class SdkTests : GameTest
{
    /// <summary>
    /// Scene indices passed to Host.LoadScene; a restart shows up here as 0.
    /// </summary>
    readonly List<int> loads = new List<int>();
    /// <summary>
    /// The bundle id at start, put back by Dispose because StatisticalAppIdFollowsTheChannel
    /// changes it.
    /// </summary>
    readonly string bundle = Application.bundleIdentifier;
    static GameObject Kept => RCoroutine.Temporary;

    public SdkTests()
    {
        QuickSDK.TestUser = null;
        QuickSDK.Role = null;
        UnityPlayerActivity.Calls.Clear();
        UnityPlayerActivity.NextLogin = UnityPlayerActivity.NextPay = UnityPlayerActivity.CallbackObject = null;
        UnityPlayerActivity.Channel = "";
        TalkingDataGA.Kept.Clear();
        SDKConfig.IsLogin = false;
        SDKConfig.UserJsonInfo = null;
        SDKConfig.sdkType = (int)SDKType.Official;
        Host.LoadScene = loads.Add;
    }

    public override void Dispose()
    {
        Host.LoadScene = null;
        Application.bundleIdentifier = bundle;
        SDKConfig.sdkType = (int)SDKType.Official;
        base.Dispose();
    }

    string[] Calls => UnityPlayerActivity.Calls.Select(c => c.ToString()).ToArray();

    string LastLog(string prefix)
    {
        // Reads under the lock on Log and returns the most recent line starting with prefix, or
        // null if there is none.
        lock (Log) return Log.LastOrDefault(l => l.StartsWith(prefix));
    }

    // The game in scene 0 (login) or another scene, with the managers a restart tears down.
    void InScene(int scene)
    {
        // For scene 0 nothing is loaded. For any other scene the scene is loaded, one frame runs,
        // and loads is cleared so it records only a later restart.
        Kept.AddComponent<GameMgr>();
        Kept.AddComponent<ResourcesMgr>();
        if (scene == 0) return;
        SceneManager.LoadScene(scene);
        Host.Frame();
        loads.Clear();
    }

    [Fact]
    public void QuickMgrSignsInFromLuaAndShowsTheToolbar()
    {
        Kept.AddComponent<QuickMgr>();
        // With no test user the answer is code 0 with the message "not signed in", and IsLogin
        // stays false.
        Lua.DoString("q = LuaHelper.GetQuickManager() q.OnLogin = function(c, m) login = c .. '|' .. m end q:Login()");
        Assert.True(Until(() => Eval("login") != null));
        Assert.Equal("0|not signed in", Eval("login"));
        Assert.False(SDKConfig.IsLogin);

        // A test user makes Login answer 1 with the user as JSON, set IsLogin, try to show the
        // toolbar, and expose the uid through GetUserId.
        QuickSDK.TestUser = new UserInfo { uid = "u7", userName = "ann", token = "tk" };
        Lua.DoString("login = nil q:Login()");
        Assert.True(Until(() => Eval("login") != null));
        string login = (string)Eval("login");
        Assert.StartsWith("1|{", login);
        Assert.Contains("\"uid\":\"u7\"", login);
        Assert.Contains("\"userName\":\"ann\"", login);
        Assert.Contains("\"token\":\"tk\"", login);
        Assert.True(SDKConfig.IsLogin);
        Assert.True(Logged("QuickSDK: no toolbar to show"));
        Assert.Equal("u7", Eval("q:GetUserId()"));

        // A failed sign-in after a success clears both UserJsonInfo and IsLogin.
        QuickSDK.TestUser = null;
        Lua.DoString("login = nil q:Login()");
        Assert.True(Until(() => Eval("login") != null));
        Assert.Null(SDKConfig.UserJsonInfo);
        Assert.False(SDKConfig.IsLogin);
    }

    [Theory]
    [InlineData("switch", 0, 2)]
    [InlineData("logout", 0, 3)]
    [InlineData("switch", 1, -1)]
    [InlineData("logout", 1, -1)]
    public void QuickMgrSwitchAndLogoutAnswerInTheLoginSceneAndRestartElsewhere(string how, int scene, int code)
    {
        var quick = Kept.AddComponent<QuickMgr>();
        var got = new List<string>();
        quick.OnLogin = (c, m) => got.Add(c + "|" + m);
        InScene(scene);
        SDKConfig.IsLogin = true;
        if (how == "switch") quick.gameObject.SendMessage("onSwitchAccountSuccess", new UserInfo { uid = "u8" });
        else quick.Logout();
        Assert.True(Until(() => got.Count > 0 || loads.Count > 0));
        // One more frame lets a destroy made during the restart take effect before quick is
        // compared with null.
        Host.Frame();
        // In scene 0 a switch answers 2 with the new user's JSON and keeps IsLogin, while a logout
        // answers 3 with an empty message and clears IsLogin. In any other scene neither answers;
        // scene 0 is loaded and the QuickMgr is destroyed.
        if (code < 0)
        {
            Assert.Empty(got);
            Assert.Equal(new[] { 0 }, loads);
            Assert.True(quick == null);
        }
        else
        {
            Assert.Equal(code + "|" + (how == "switch" ? SDKConfig.UserJsonInfo : ""), Assert.Single(got));
            Assert.Empty(loads);
            Assert.Equal(how == "switch", got[0].Contains("\"uid\":\"u8\""));
            Assert.Equal(how == "switch", SDKConfig.IsLogin);
        }
    }

    [Fact]
    public void QuickMgrPassesTheRoleOnOnlyOnceItIsSet()
    {
        Kept.AddComponent<QuickMgr>();
        // Before SetGameInfo the three role calls pass nothing on.
        Lua.DoString("q = LuaHelper.GetQuickManager() q:CreateRole() q:EnterGame() q:UpdateRoleInfo()");
        Assert.Null(QuickSDK.Role);
        foreach (var call in new[] { "CreateRole", "EnterGame", "UpdateRoleInfo" })
        {
            QuickSDK.Role = null;
            // gameRoleLevel and vipLevel are Lua numbers but arrive as strings, and partyName,
            // which is not given, arrives empty.
            Lua.DoString("q:SetGameInfo({gameRoleID = 'r1', gameRoleName = 'Hero', gameRoleLevel = 12, serverID = 's2', vipLevel = 3}) q:" + call + "()");
            Assert.NotNull(QuickSDK.Role);
            Assert.Equal(new[] { "r1", "Hero", "12", "s2", "3", "" },
                new[] { QuickSDK.Role.gameRoleID, QuickSDK.Role.gameRoleName, QuickSDK.Role.gameRoleLevel, QuickSDK.Role.serverID, QuickSDK.Role.vipLevel, QuickSDK.Role.partyName });
        }
    }

    [Fact]
    public void QuickMgrChannelFunctionsPauseAndExitReachTheSdk()
    {
        Kept.AddComponent<QuickMgr>();
        Lua.DoString(@"q = LuaHelper.GetQuickManager()
            q:ShowToolbar() q:HideToolbar() q:EnterUserCenter() q:EnterBBS() q:EnterCustomer()
            info = tostring(q:IsHasExitDialog()) .. q:GetChannelType() .. '|' .. q:GetChannelName() .. '|' .. tostring(q:IsFuctionSupport(1)) .. tostring(q:GetConfigValue('k'))
            q:PauseGame()");
        Assert.Equal("false0||falsenil", Eval("info"));
        Assert.True(Logged("QuickSDK: no toolbar to hide"));
        foreach (var f in new[] { "ENTER_USER_CENTER", "ENTER_BBS", "ENTER_CUSTOMER_CENTER", "PAUSED_GAME" })
            Assert.True(Logged("QuickSDK: unsupported QUICK_SDK_FUNC_TYPE_" + f));
        // PauseGame sets timeScale to 0, onResumeGame sets it back to 1, and Exit asks the host to
        // quit.
        Assert.Equal(0f, Time.timeScale);
        Lua.DoString("q:onResumeGame() q:Exit()");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Until(() => Host.QuitRequested));
    }

    [Fact]
    public void SdkEngineScriptReachesTheActivityOnAndroidAndAnswersLuaByMessage()
    {
        Kept.AddComponent<SdkEngineScript>();
        Lua.DoString("s = LuaHelper.GetHaiWaiManager() s.OnLogin = function(c, m) login = c .. '|' .. m end s.OnQay = function(c) pay = c end");
        // The platform is switched to Android after the component is added. "gp" is the channel
        // sdkGetChannel should return.
        Application.platform = RuntimePlatform.Android;
        UnityPlayerActivity.Channel = "gp";
        Lua.DoString("s:sdkLogin()");
        Assert.True(Until(() => Eval("login") != null));
        // Before SignIn, login answers 0 with a JSON message.
        Assert.StartsWith("0|{", (string)Eval("login"));

        UnityPlayerActivity.SignIn("uu1", "bob", "tok");
        Lua.DoString("login = nil s:sdkLogin()");
        Assert.True(Until(() => Eval("login") != null));
        string login = (string)Eval("login");
        Assert.StartsWith("1|{", login);
        Assert.Contains("\"uid\":\"uu1\"", login);
        Assert.Contains("\"userName\":\"bob\"", login);
        Assert.Contains("\"token\":\"tok\"", login);

        // SetPayInfo without userLevel raises inside pcall, so paid is false. The full call sends
        // doPay with player_id and currency folded into one JSON argument. Pay then answers 2, the
        // code for a missing pay answer, and logout answers 3 with an empty message.
        Lua.DoString(@"paid = pcall(s.SetPayInfo, s, {productId = 'gem1'})
            s:SetPayInfo({productId = 'gem60', productName = 'Gems', productCount = '60', productPrice = '0.99', userLevel = 35, playerid = 'p9', currency = 'USD'})
            s:sdkNewUserEvent() s:sdkLogEventsWithEventName(SdkEngineScript.EventLevel40) s:sdkUpdateUserInfo('s1', 'nick', 'hero', true)
            channel = s:sdkGetChannel() s:sdkLogout()");
        Assert.True(Until(() => Eval("pay") != null && (string)Eval("login") == "3|"));
        Assert.Equal(2, Convert.ToInt32(Eval("pay")));
        Assert.Equal("gp", Eval("channel"));
        Assert.Equal(false, Eval("paid")); // no userLevel: nothing is sent
        // Both sign-ins and every later call appear in order; True is the boolean given to
        // sdkUpdateUserInfo, in its C# text form.
        Assert.Equal(new[] { "doLogin()", "doLogin()", "doPay(gem60, Gems, 60, 0.99, 35, {\"player_id\":\"p9\",\"currency\":\"USD\"})",
            "doNewUserEvent()", "doLogEvent(lv40)", "doUpdateUserInfo(s1, nick, hero, True)", "doGetChannel()", "doLogout()" }, Calls);
    }

    [Fact]
    public void SdkEngineScriptSignInSetsIsLoginFromTheAnswer()
    {
        Kept.AddComponent<SdkEngineScript>();
        Application.platform = RuntimePlatform.Android;
        // The handler reads IsLogin, which shows it is already set from the answer by the time
        // OnLogin runs.
        Lua.DoString("s = LuaHelper.GetHaiWaiManager() s.OnLogin = function(c, m) login = c .. '|' .. tostring(SDKConfig.IsLogin) end s:sdkLogin()");
        Assert.True(Until(() => Eval("login") != null));
        Assert.Equal("0|false", Eval("login"));
        UnityPlayerActivity.SignIn("uu1", "bob", "tok");
        Lua.DoString("login = nil s:sdkLogin()");
        Assert.True(Until(() => Eval("login") != null));
        Assert.Equal("1|true", Eval("login"));
    }

    [Fact]
    public void SdkEngineScriptDoesNothingOffAndroid()
    {
        Kept.AddComponent<SdkEngineScript>();
        Lua.DoString(@"s = LuaHelper.GetHaiWaiManager() s.OnLogin = function(c, m) login = c end s.OnQay = function(c) pay = c end
            s:sdkLogin() s:sdkLogout() s:sdkNewUserEvent() s:sdkLogEventsWithEventName('x') s:sdkUpdateUserInfo('a', 'b', 'c', false)
            s:SetPayInfo({productId = 'gem60', userLevel = 1}) channel = s:sdkGetChannel()");
        // Off Android nothing reaches the activity, sdkGetChannel gives "unknown", and no callback
        // fires within 0.3 s.
        Host.Run(0.3f);
        Assert.Empty(Calls);
        Assert.Equal("unknown", Eval("channel"));
        Assert.Null(Eval("login"));
        Assert.Null(Eval("pay"));
    }

    [Theory]
    [InlineData("success", 1)]
    [InlineData("complete", 1)]
    [InlineData("fail", 0)]
    [InlineData(null, 2)]
    public void SdkEngineScriptPayAnswersGiveTheirCodes(string answer, int code)
    {
        var sdk = Kept.AddComponent<SdkEngineScript>();
        var got = new List<int>();
        sdk.OnQay = got.Add;
        Application.platform = RuntimePlatform.Android;
        // "success" and "complete" map to 1, "fail" to 0, and no answer to 2.
        UnityPlayerActivity.NextPay = answer;
        sdk.sdkPay("gem60", "Gems", "1", "0.99", 3, new ExtraInfo { player_id = "p1", currency = "USD" });
        Assert.True(Until(() => got.Count > 0));
        Assert.Equal(new[] { code }, got);
    }

    [Theory]
    [InlineData("6", 0, "3|")]
    [InlineData("1", 0, "3|")]
    [InlineData("2", 0, null)]
    [InlineData("6", 1, "restart")]
    [InlineData("1", 1, "restart")]
    public void SdkEngineScriptLogoutAndExitAnswerInTheLoginSceneAndRestartElsewhere(string type, int scene, string expect)
    {
        var sdk = Kept.AddComponent<SdkEngineScript>();
        var got = new List<string>();
        sdk.OnLogin = (c, m) => got.Add(c + "|" + m);
        InScene(scene);
        SDKConfig.IsLogin = true;
        // Types 6 and 1 log out. In scene 0 they answer 3 and clear IsLogin; elsewhere they
        // restart to scene 0, also clearing IsLogin. Type 2 does neither and leaves IsLogin set.
        sdk.gameObject.SendMessage("onLogoutSuccess", "{\"MFCBType\":\"" + type + "\",\"msg\":\"m\"}");
        Host.Frame();
        Assert.Equal(expect == null || expect == "restart" ? new string[0] : new[] { expect }, got);
        Assert.Equal(expect == "restart" ? new[] { 0 } : new int[0], loads);
        Assert.Equal(expect == null, SDKConfig.IsLogin);
    }

    [Fact]
    public void SdkEngineScriptEventsTakeLuaHandlersThroughTheDelegateFactory()
    {
        var sdk = Kept.AddComponent<SdkEngineScript>();
        // Lua adds a plain function to the event with + and removes it with -.
        // SdkEngineScript.PayFailHandler wraps a Lua function as that delegate type.
        Lua.DoString(@"s = LuaHelper.GetHaiWaiManager() f = function(...) ev = table.concat({...}, ',') end
            s.loginSuccessEvent = s.loginSuccessEvent + f
            failed = SdkEngineScript.PayFailHandler(function(m) fail = m end)");
        // The event's backing field is read by reflection to invoke it with eight arguments, which
        // reach the Lua function in order; after the removal the field is null.
        var field = typeof(SdkEngineScript).GetField("loginSuccessEvent", BindingFlags.NonPublic | BindingFlags.Instance);
        ((SdkEngineScript.LoginSuccessHandler)field.GetValue(sdk))("ok", "gp", "m", "success", "sig", "uu1", "bob", "tok");
        Assert.Equal("ok,gp,m,success,sig,uu1,bob,tok", Eval("ev"));
        Lua.DoString("s.loginSuccessEvent = s.loginSuccessEvent - f");
        Assert.Null(field.GetValue(sdk));
        ((SdkEngineScript.PayFailHandler)Lua["failed"])("no money");
        Assert.Equal("no money", Eval("fail"));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, 23, true)]
    [InlineData(RuntimePlatform.Android, 42, false)]
    [InlineData(RuntimePlatform.IPhonePlayer, 42, true)]
    public void ShareMgrSharesThroughShareSdkAndPassesItsAnswerOn(RuntimePlatform platform, int type, bool withText)
    {
        var go = new GameObject("Share");
        go.AddComponent<ShareSDK>();
        go.AddComponent<ShareMgr>();
        Host.Frame();
        Application.platform = platform;
        Lua.DoString("m = LuaHelper.GetShareManager() m.OnShare = function(s) shared = (shared or '') .. s end m:Share(" + type + ", 'look', '/tmp/a.png')");
        Assert.True(Until(() => Eval("shared") != null));
        Assert.Equal(((int)ResponseState.Fail).ToString(), Eval("shared"));
        string sent = LastLog("ShareSDK: ");
        Assert.StartsWith("ShareSDK: " + type + " {", sent);
        Assert.Contains("\"imagePath\":\"/tmp/a.png\"", sent);
        Assert.Contains("\"shareType\":" + (int)ContentType.Image, sent);
        // The text goes with the image for type 23 on Android and on iPhone, but not for type 42
        // on Android.
        Assert.Equal(withText, sent.Contains("\"text\":\"look\""));

        // ShareText sends a text share, and a second one-character answer makes shared two long.
        Lua.DoString("m:ShareText(22, 'hello')");
        Assert.True(Until(() => ((string)Eval("shared")).Length == 2));
        sent = LastLog("ShareSDK: ");
        Assert.StartsWith("ShareSDK: 22 {", sent);
        Assert.Contains("\"text\":\"hello\"", sent);
        Assert.Contains("\"shareType\":" + (int)ContentType.Text, sent);
    }

    [Fact]
    public void TalkingDataMgrReportsTheSessionAndTheGamesEvents()
    {
        var td = Kept.AddComponent<TalkingDataMgr>();
        Host.Frame();
        Lua.DoString(@"t = LuaHelper.GetTalkingDataMgr()
            t:CreateAccount('acc1') t:OnChargeRequest('o1', 'gem60', 6, 'CNY', 60, 'AppStore') t:OnChargeSuccess('o1') t:OnRecieveItem(100, 3)
            t:OnBeginBattle(12, 3) t:OnEndBattle(12, 3, true) t:OnEndBattle(12, 4, false) t:OnPurchase('sword', 2, 50) t:OnUse('potion', 1)
            t:OnEvent('shop', 'item', 'sword')");
        // Destroying the manager reports OnEnd. In the expected list, level ids are joined as
        // "12|3", a failed battle ends with an empty reason, and OnEvent joins key and value with
        // "=".
        UnityEngine.Object.Destroy(td);
        Host.Frame();
        Assert.Equal(new[] { "OnStart YOUR_TALKINGDATA_APP_ID 1", "SetAccount acc1", "OnChargeRequest o1 gem60 6 CNY 60 AppStore", "OnChargeSuccess o1",
            "OnReward 100 3", "OnBegin 12|3", "OnCompleted 12|3", "OnFailed 12|4 ", "OnPurchase sword 2 50", "OnUse potion 1", "OnEvent shop item=sword", "OnEnd" },
            TalkingDataGA.Kept);
    }

    [Theory]
    [InlineData(SDKType.HaiWaiSDK, "4")]
    [InlineData(SDKType.QuickSDK, "0")]
    public void TalkingDataReportsQuickSdksChannelOnZipaiBuilds(SDKType sdk, string channel)
    {
        // With HaiWaiSDK the start reports channel 4. With QuickSDK a QuickMgr is added first, and
        // its channel type 0 is reported.
        SDKConfig.sdkType = (int)sdk;
        if (sdk == SDKType.QuickSDK) Kept.AddComponent<QuickMgr>();
        Kept.AddComponent<TalkingDataMgr>();
        Host.Frame();
        Assert.Equal("OnStart YOUR_TALKINGDATA_APP_ID " + channel, Assert.Single(TalkingDataGA.Kept));
    }

    [Fact]
    public void BuglyMgrReportsNothingBeforeInitAndEverythingAfter()
    {
        // IsEnabled is private and static. It is saved, forced off, and restored in finally, so
        // other tests see its old value.
        var enabled = typeof(BuglyMgr).GetField("IsEnabled", BindingFlags.NonPublic | BindingFlags.Static);
        object was = enabled.GetValue(null);
        enabled.SetValue(null, false);
        try
        {
            int before = BuglyAgent.Kept.Count;
            Lua["err"] = new InvalidOperationException("boom");
            const string reports = " BuglyMgr.LogException(err, 'ctx') BuglyMgr.LogError('Net', 'lost') BuglyMgr.ConfigDefault(5) BuglyMgr.SetUserId('u1')";
            Lua.DoString(reports);
            // Before Init nothing is recorded. Calling Init twice records one initialisation, and
            // afterwards each report is recorded.
            Assert.Equal(before, BuglyAgent.Kept.Count);
            Lua.DoString("BuglyMgr.Init() BuglyMgr.Init()" + reports);
            var kept = BuglyAgent.Kept.Skip(before).ToList();
            Assert.Single(kept, k => k.StartsWith("InitWithAppId YOUR_BUGLY_APP_ID"));
            Assert.Contains("ReportException ctx: System.InvalidOperationException: boom", kept);
            // LogError's tag and message come out with two spaces between them, and ConfigDefault
            // records 5, two empty values and 0.
            Assert.Contains("ReportException Net:  lost", kept);
            Assert.Contains("ConfigDefault 5   0", kept);
            Assert.Contains("SetUserId u1", kept);
        }
        finally
        {
            enabled.SetValue(null, was);
        }
    }

    [Theory]
    [InlineData(DM_MainType.NewRegisterAccount, "username=ann")]
    [InlineData(DM_MainType.NewRegisterCharacter, "server_id=s2,player_id=p9,player_name=Ann")]
    [InlineData(DM_MainType.NodeChanges, "server_id=s2,player_id=p9,step=st")]
    [InlineData(DM_MainType.EnterGame, "param=st,player_id=p9")]
    public void StatisticalMgrPostsEachMainTypesOwnFieldsForHaiWai(DM_MainType type, string own)
    {
        var http = Http();
        // The first send, under QuickSDK, must post nothing; only the HaiWaiSDK send reaches the
        // stub, and 0.2 s more shows no second post follows.
        SDKConfig.sdkType = (int)SDKType.QuickSDK;
        string send = "LuaHelper.GetStatisticalMgr():SendStatisticalData('http://192.168.3.41:10081/game_operation_analysis.php', DM_MainType." + type + ", 'st', 'u1', 'ann', 'p9', 's2', 'Ann')";
        Lua.DoString(send);
        SDKConfig.sdkType = (int)SDKType.HaiWaiSDK;
        Lua.DoString(send);
        Assert.True(Until(() => http.Requests.Any(r => r.Path == "/game_operation_analysis.php")));
        Host.Run(0.2f);
        var fields = Assert.Single(http.Requests, r => r.Path == "/game_operation_analysis.php").Fields;
        // The post carries exactly these fields: main_type as a number, device_id, app_id,
        // user_id, and the row's own fields. For example, EnterGame sends the "st" argument as
        // param.
        var expect = new Dictionary<string, string> { { "main_type", ((int)type).ToString() }, { "device_id", SystemInfo.deviceUniqueIdentifier },
            { "app_id", (string)Eval("LuaHelper.GetStatisticalMgr().AppId") }, { "user_id", "u1" } };
        foreach (var f in own.Split(',')) expect[f.Split('=')[0]] = f.Split('=')[1];
        Assert.Equal(expect.OrderBy(p => p.Key), fields.OrderBy(p => p.Key));
    }

    [Theory]
    [InlineData(RuntimePlatform.Android, "com.selrovo.luna", "APP_ID_OFFICIAL")]
    [InlineData(RuntimePlatform.Android, "com.selrovo.lunapk", "APP_ID_GOOGLE")]
    [InlineData(RuntimePlatform.LinuxEditor, "com.selrovo.lunapk", "APP_ID_GOOGLE")]
    [InlineData(RuntimePlatform.LinuxEditor, "com.selrovo.luna", "com.selrovo.luna")]
    [InlineData(RuntimePlatform.IPhonePlayer, "com.selrovo.lunapk", "com.selrovo.lunapk")]
    public void StatisticalAppIdFollowsTheChannel(RuntimePlatform platform, string bundleId, string appId)
    {
        // On Android the bundle id picks the APP_ID_OFFICIAL or APP_ID_GOOGLE constant. In the
        // editor the "lunapk" id still maps to APP_ID_GOOGLE, while other ids, and any id on
        // iPhone, give the bundle id itself.
        Application.platform = platform;
        Application.bundleIdentifier = bundleId;
        Assert.Equal(appId, Eval("LuaHelper.GetStatisticalMgr().AppId"));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void NativeMapIsOpenedAnnotatedAndClosedOnAndroidOnly(bool android)
    {
        if (android) Application.platform = RuntimePlatform.Android;
        // On Android the three calls reach the activity with their numbers unchanged; on other
        // platforms nothing is recorded.
        Lua.DoString("NativeApi.OpenBaiduMap('mapkey') NativeApi.AddMapAnnotation(30.5, 114.25, 'pin', 'hero', 999, 7) NativeApi.CloseBaiduMap()");
        Assert.Equal(android ? new[] { "openBaiduMap(mapkey)", "addMapAnnotation(30.5, 114.25, pin, hero, 999, 7)", "closeBaiduMap()" } : new string[0], Calls);
    }
}
