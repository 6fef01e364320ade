/*
 * Bridges the game and the quicksdk channel SDK. SDKConfig keeps the login flag and the user JSON
 * for other code to read. QuickMgr registers itself as the SDK listener in Awake, passes login,
 * payment and role requests from Lua tables to the SDK, and turns the SDK's callbacks into two
 * events: OnLogin with a LoginState number and a string, and OnQay with a QayState number. Role
 * info must be stored by SetGameInfo first; until then role calls do nothing and a payment reports
 * failure at once.
 */
using UnityEngine;
using System.Collections;
using quicksdk;
using UnityEngine.SceneManagement;

public static class SDKConfig
{
    /// <summary>
    /// JSON of the last logged-in or switched user; set back to null on login failure and on
    /// logout.
    /// </summary>
    public static string UserJsonInfo;
    /// <summary>
    /// 标记是否登录成功后才调用的GetConfigValue
    /// </summary>
    public static bool IsLogin = false;

    /// <summary>
    /// Starts as the Official member of SDKType; nothing in this file changes it.
    /// </summary>
    public static int sdkType = (int)SDKType.Official;
}

public class QuickMgr : QuickSDKListener
{
    /// <summary>
    /// Assigned in Awake, so it is null until a QuickMgr has awoken; a later instance replaces it.
    /// </summary>
    public static QuickMgr Instance = null;

    public System.Action<int, string> OnLogin;

    public System.Action<int> OnQay;

    /// <summary>
    /// Built by SetGameInfo and reused by payment and every role call. Each SetGameInfo replaces it
    /// with a fresh object.
    /// </summary>
    private quicksdk.GameRoleInfo _roleInfo;

    public enum LoginState
    {
        /// <summary>
        /// 登录失败
        /// </summary>
        Fail = 0,

        /// <summary>
        /// 登录成功
        /// </summary>
        Success = 1,

        /// <summary>
        /// 切换账号
        /// </summary>
        Switch = 2,

        /// <summary>
        /// 退出账号
        /// </summary>
        Logout = 3
    }

    /// <summary>
    /// Writes to the Unity log only while LuaConfig.IsLog is true.
    /// </summary>
    private void showLog(string title, string message)
    {
        if (LuaConfig.IsLog)
        {
            Debug.Log("title: " + title + ", message: " + message);
        }
    }

    private void Awake()
    {
        Instance = this;
        // Registering here routes every SDK callback below to this object.
        quicksdk.QuickSDK.getInstance().setListener(this);
        // Hands the channel type to Bugly as its default config; this has no effect unless
        // BuglyMgr.Init has already run.
        BuglyMgr.ConfigDefault(GetChannelType());
    }

    /// <summary>
    /// 登录
    /// </summary>
    public void Login()
    {
        quicksdk.QuickSDK.getInstance().login();
    }

    /// <summary>
    /// 退出登录
    /// </summary>
    public void Logout()
    {
        quicksdk.QuickSDK.getInstance().logout();
    }

    private string GetHashValue(System.Collections.Hashtable hash, string key)
    {
        // A missing key becomes an empty string, so every role field is assigned even when the Lua
        // table leaves it out.
        return hash.Contains(key) ? hash[key].ToString() : string.Empty;
    }

    /// <summary>
    /// 设置角色信息
    /// </summary>
    /// <param name="param"></param>
    public void SetGameInfo(object param)
    {
        _roleInfo = new quicksdk.GameRoleInfo();
        // The argument is cast to a LuaTable, so anything else throws InvalidCastException; the
        // table is turned into a Hashtable so fields can be read by name.
        var luaDict = new LuaInterface.LuaDictTable((LuaInterface.LuaTable) param);
        var hashtable = luaDict.ToHashtable();
        _roleInfo.gameRoleBalance = GetHashValue(hashtable, "gameRoleBalance");
        _roleInfo.gameRoleID = GetHashValue(hashtable, "gameRoleID");
        _roleInfo.gameRoleLevel = GetHashValue(hashtable, "gameRoleLevel");
        _roleInfo.gameRoleName = GetHashValue(hashtable, "gameRoleName");
        _roleInfo.partyName = GetHashValue(hashtable, "partyName");
        _roleInfo.serverID = GetHashValue(hashtable, "serverID");
        _roleInfo.serverName = GetHashValue(hashtable, "serverName");
        _roleInfo.vipLevel = GetHashValue(hashtable, "vipLevel");
        _roleInfo.roleCreateTime = GetHashValue(hashtable, "roleCreateTime");
        _roleInfo.gameRoleGender = GetHashValue(hashtable, "gameRoleGender");
        _roleInfo.gameRolePower = GetHashValue(hashtable, "gameRolePower");
        _roleInfo.partyId = GetHashValue(hashtable, "partyId");
        _roleInfo.professionId = GetHashValue(hashtable, "professionId");
        _roleInfo.profession = GetHashValue(hashtable, "profession");
        _roleInfo.partyRoleId = GetHashValue(hashtable, "partyRoleId");
        _roleInfo.partyRoleName = GetHashValue(hashtable, "partyRoleName");
        _roleInfo.friendlist = GetHashValue(hashtable, "friendlist");
    }

    /// <summary>
    /// 支付
    /// </summary>
    ///<param name="param"></param>
    public void Qay(object param)
    {
        // Without role info the SDK is never called, and OnQay fires with Fail right away.
        if (_roleInfo == null)
        {
            OnQayResult(QayState.Fail);
            return;
        }

        quicksdk.OrderInfo orderInfo = new quicksdk.OrderInfo();
        var luaDict = new LuaInterface.LuaDictTable((LuaInterface.LuaTable) param);
        System.Collections.Hashtable hashtable = luaDict.ToHashtable();
        orderInfo.goodsID = GetHashValue(hashtable, "goodsID");
        orderInfo.goodsName = GetHashValue(hashtable, "goodsName");
        orderInfo.goodsDesc = GetHashValue(hashtable, "goodsDesc");
        orderInfo.quantifier = GetHashValue(hashtable, "quantifier");
        orderInfo.extrasParams = GetHashValue(hashtable, "extrasParams");
        // These three values are parsed from their text. A missing key yields "", which makes
        // Parse throw before the SDK is called.
        orderInfo.count = int.Parse(GetHashValue(hashtable, "count"));
        orderInfo.amount = double.Parse(GetHashValue(hashtable, "amount"));
        orderInfo.price = double.Parse(GetHashValue(hashtable, "price"));
        orderInfo.callbackUrl = GetHashValue(hashtable, "callbackUrl");
        orderInfo.cpOrderID = GetHashValue(hashtable, "cpOrderID");
        // The outcome arrives later through OnQaySuccess, OnQayCancel or OnQayFailed, each of
        // which ends in OnQay.
        quicksdk.QuickSDK.getInstance().qay(orderInfo, _roleInfo);
    }

    /// <summary>
    /// 创建角色
    /// </summary>
    public void CreateRole()
    {
        // Skipped silently until SetGameInfo has stored role info, like EnterGame and
        // UpdateRoleInfo.
        if (_roleInfo == null)
        {
            return;
        }

        quicksdk.QuickSDK.getInstance().createRole(_roleInfo);
    }

    /// <summary>
    /// 进入游戏
    /// </summary>
    public void EnterGame()
    {
        if (_roleInfo == null)
        {
            return;
        }

        quicksdk.QuickSDK.getInstance().enterGame(_roleInfo);
    }

    /// <summary>
    /// 更新角色信息
    /// </summary>
    public void UpdateRoleInfo()
    {
        if (_roleInfo == null)
        {
            return;
        }

        quicksdk.QuickSDK.getInstance().updateRole(_roleInfo);
    }

    /// <summary>
    /// 退出sdk
    /// </summary>
    public void Exit()
    {
        quicksdk.QuickSDK.getInstance().exit();
    }

    /// <summary>
    /// 渠道是否支持退出游戏弹出退出窗口功能渠道sdk的退出弹窗)
    /// </summary>
    /// <returns></returns>
    public bool IsHasExitDialog()
    {
        return quicksdk.QuickSDK.getInstance().isChannelHasExitDialog();
    }

    /// <summary>
    /// 显示渠道SDK的悬浮按钮
    /// </summary>
    public void ShowToolbar()
    {
        // Always placed bottom-left; onLoginSuccess also shows it after each login.
        quicksdk.QuickSDK.getInstance().showToolBar(ToolbarPlace.QUICK_SDK_TOOLBAR_BOT_LEFT);
    }

    /// <summary>
    /// 隐藏渠道SDK的悬浮按钮
    /// </summary>
    public void HideToolbar()
    {
        quicksdk.QuickSDK.getInstance().hideToolBar();
    }

    /// <summary>
    /// 进入用户中心
    /// </summary>
    public void EnterUserCenter()
    {
        quicksdk.QuickSDK.getInstance().callFunction(FuncType.QUICK_SDK_FUNC_TYPE_ENTER_USER_CENTER);
    }

    /// <summary>
    /// 进入社区
    /// </summary>
    public void EnterBBS()
    {
        quicksdk.QuickSDK.getInstance().callFunction(FuncType.QUICK_SDK_FUNC_TYPE_ENTER_BBS);
    }

    /// <summary>
    /// 进入客服
    /// </summary>
    public void EnterCustomer()
    {
        quicksdk.QuickSDK.getInstance().callFunction(FuncType.QUICK_SDK_FUNC_TYPE_ENTER_CUSTOMER_CENTER);
    }

    /// <summary>
    /// 获取渠道用户ID
    /// </summary>
    /// <returns></returns>
    public string GetUserId()
    {
        return quicksdk.QuickSDK.getInstance().userId();
    }

    /// <summary>
    /// 获取渠道类型
    /// </summary>
    /// <returns></returns>
    public int GetChannelType()
    {
        return quicksdk.QuickSDK.getInstance().channelType();
    }

    /// <summary>
    /// 获取渠道名
    /// </summary>
    /// <returns></returns>
    public string GetChannelName()
    {
        return quicksdk.QuickSDK.getInstance().channelName();
    }

    /// <summary>
    /// 功能是否支持
    /// </summary>
    /// <param name="type">功能类型</param>
    /// <returns></returns>
    public bool IsFuctionSupport(int type)
    {
        // The int is cast straight to FuncType, so callers pass the enum's numeric value.
        return quicksdk.QuickSDK.getInstance().isFunctionSupported((FuncType) type);
    }
    
    public string GetConfigValue(string key)
    {
        return quicksdk.QuickSDK.getInstance().getConfigValue(key);
    }

    /// <summary>
    /// 暂停游戏
    /// </summary>
    public void PauseGame()
    {
        // Time is frozen before the SDK is told; onResumeGame is the only place here that restores
        // timeScale to 1.
        Time.timeScale = 0.0f;
        quicksdk.QuickSDK.getInstance().callFunction(quicksdk.FuncType.QUICK_SDK_FUNC_TYPE_PAUSED_GAME);
    }

    //继续游戏 
    public void onResumeGame()
    {
        Time.timeScale = 1.0f;
    }

    public override void onInitSuccess()
    {
        showLog("onInitSuccess", string.Empty);
    }

    public override void onInitFailed(ErrorMsg errMsg)
    {
        showLog("onInitFailed", "msg: " + errMsg.errMsg);
        SDKConfig.IsLogin = false;
    }

    public override void onLoginSuccess(UserInfo userInfo)
    {
        showLog("onLoginSuccess",
            "uid: "
            + userInfo.uid + " ,username: "
            + userInfo.userName + " ,userToken: "
            + userInfo.token + ", msg: "
            + userInfo.errMsg);
        // The flag is set and the toolbar shown before the channel type is written into
        // userInfo.channleId, so the JSON given to OnLogin carries the channel id as a string.
        SDKConfig.IsLogin = true;
        ShowToolbar();
        userInfo.channleId = (GetChannelType()).ToString();
        SDKConfig.UserJsonInfo = JsonUtility.ToJson(userInfo);
        OnLoginResult(LoginState.Success, SDKConfig.UserJsonInfo);
    }

    public override void onSwitchAccountSuccess(UserInfo userInfo)
    {
        showLog("onLoginSuccess",
            "uid: "
            + userInfo.uid + " ,username: "
            + userInfo.userName + " ,userToken: "
            + userInfo.token + ", msg: "
            + userInfo.errMsg);
        SDKConfig.UserJsonInfo = JsonUtility.ToJson(userInfo);
        // Build index 0 is taken as the login scene. There the switch is reported as
        // LoginState.Switch; in any other scene the game is restarted through GameMgr and OnLogin
        // is not raised.
        var sceneIndex = SceneManager.GetActiveScene().buildIndex;
        //如果在登录场景,进入登录
        if (sceneIndex == 0)
        {
            OnLoginResult(LoginState.Switch, SDKConfig.UserJsonInfo);
        }
        else
        {
            GameMgr.Instance.RestartGame();
        }
    }

    public override void onLoginFailed(ErrorMsg errMsg)
    {
        showLog("onLoginFailed", "msg: " + errMsg.errMsg);
        SDKConfig.IsLogin = false;
        SDKConfig.UserJsonInfo = null;
        // On failure the string passed to OnLogin is the SDK's error message, not user JSON.
        OnLoginResult(LoginState.Fail, errMsg.errMsg);
    }

    public override void onLogoutSuccess()
    {
        showLog("onLogoutSuccess", string.Empty);
        SDKConfig.UserJsonInfo = null;
        SDKConfig.IsLogin = false;
        // Uses the same scene rule as account switching: Logout is reported only in scene 0, and
        // any other scene restarts the game.
        var sceneIndex = SceneManager.GetActiveScene().buildIndex;
        //如果在登录场景,进入登录
        if (sceneIndex == 0)
        {
            OnLoginResult(LoginState.Logout, string.Empty);
        }
        else
        {
            GameMgr.Instance.RestartGame();
        }
    }

    /// <summary>
    /// The three payment callbacks log the same order fields and differ only in the state they
    /// forward.
    /// </summary>
    public override void OnQaySuccess(QayResult payResult)
    {
        showLog("OnQaySuccess",
            "orderId: "
            + payResult.orderId
            + ", cpOrderId: "
            + payResult.cpOrderId
            + " ,extraParam"
            + payResult.extraParam);
        OnQayResult(QayState.Success);
    }

    public override void OnQayCancel(QayResult payResult)
    {
        showLog("OnQayCancel",
            "orderId: "
            + payResult.orderId
            + ", cpOrderId: "
            + payResult.cpOrderId
            + " ,extraParam"
            + payResult.extraParam);
        OnQayResult(QayState.Cancel);
    }

    public override void OnQayFailed(QayResult payResult)
    {
        showLog("OnQayFailed",
            "orderId: "
            + payResult.orderId
            + ", cpOrderId: "
            + payResult.cpOrderId
            + " ,extraParam"
            + payResult.extraParam);
        OnQayResult(QayState.Fail);
    }

    public override void onExitSuccess()
    {
        showLog("onExitSuccess", string.Empty);
        // Reached after the SDK's exit flow succeeds; it then asks the SDK to end the game.
        quicksdk.QuickSDK.getInstance().exitGame();
    }

    /// <summary>
    /// 发送支付回调
    /// </summary>
    private void OnQayResult(QayState state)
    {
        // Listeners get the QayState as an int; with no listener the result is dropped.
        if (OnQay != null)
        {
            OnQay((int) state);
        }
    }

    /// <summary>
    /// 发送登录回调
    /// </summary>
    /// <param name="state"></param>
    /// <param name="errorMsg"></param>
    private void OnLoginResult(LoginState state, string errorMsg)
    {
        if (OnLogin != null)
        {
            // The second argument is user JSON on success or switch, the error message on failure,
            // and empty on logout.
            OnLogin((int) state, errorMsg);
        }
    }
}
