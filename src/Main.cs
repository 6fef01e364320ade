/*
 * Boots the client: a coroutine resolves the login server address, builds every server URL from
 * it, and copies the Inspector settings into LuaConfig, SDKConfig and GameConst. It then hands
 * control to LuaStart.LoginLogic. In the editor it stops there with non-bundled Lua and updates
 * off. On devices it first resolves the asset host, applies the per-RunState flags in StartLogin,
 * and then sends one ActiveDevice statistic. ParseLoginDomian must finish before anything reads
 * ServerConfig, because InitNetConfig is what fills it.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 入口类
/// </summary>
public class Main : MonoBehaviour
{
    /// <summary>
    /// Chooses the flag set that StartLogin applies; only RELEASE turns ExtranetTest off.
    /// </summary>
    public RunState RunType;
    /// <summary>
    /// When false, no lookup is made and LocalIp is used as the server address.
    /// </summary>
    public bool Extranet;
    //渠道
    public SDKType sdkType = SDKType.Official;
    //资源模式
    public bool AssetBundle = true;
    //语言
    public LanguageType language = LanguageType.SimplifiedChinese;

    /// <summary>
    /// Each yield return StartCoroutine waits for the nested coroutine to complete, so the steps
    /// run strictly in order across frames.
    /// </summary>
    IEnumerator Start()
    {
        yield return StartCoroutine(ParseLoginDomian());
        LuaConfig.Extranet = Extranet;
        SetLanguage();
        LuaConfig.IsLog = true;
        GameConst.IsLogin = true;
        SDKConfig.sdkType = (int)sdkType;
        // Set unconditionally here; only the editor branch replaces it with the AssetBundle field.
        LuaConfig.UseAssetBundle = true;
        if (RunType == RunState.RELEASE)
        {
            LuaConfig.ExtranetTest = false;
        }
        else
        {
            LuaConfig.ExtranetTest = true;
        }
        //编辑器
        if (Application.isEditor)
        {
            LuaConfig.DebugMode = true;
            LuaConfig.LuaBundleMode = false;
            LuaConfig.UpdateMode = false;
            RDebug.Enable = true;
            LuaConfig.UseAssetBundle = AssetBundle;
            RSingleton<LuaStart>.Instance.LoginLogic();
            yield break;
        }
        yield return StartCoroutine(ParseAssetsDomian());
        StartLogin();
        // StatisticalUrl was filled by InitNetConfig during ParseLoginDomian. The call returns
        // early unless sdkType is HaiWaiSDK, which is why sdkType is assigned earlier in this
        // method.
        RSingleton<StatisticalMgr>.Instance.SendStatisticalData(ServerConfig.StatisticalUrl, DM_MainType.ActiveDevice, "0");
    }

    void SetLanguage() {
        // The enum value is passed on as an integer, e.g. English becomes 3.
        LuaConfig.Language = (int)language;
        LuaConfig.GetLanguage();
    }

    void StartLogin()
    {
        switch (RunType)
        {
            // Both debug modes set the same flags: bundled Lua, updates on, RDebug on and BuglyMgr
            // initialised.
            case RunState.DEBUG_LOCAL:
                LuaConfig.DebugMode = false;
                LuaConfig.LuaBundleMode = true;
                LuaConfig.UpdateMode = true;
                RDebug.Enable = true;
                BuglyMgr.Init();
                break;
            case RunState.DEBUG_WEB:
                LuaConfig.DebugMode = false;
                LuaConfig.LuaBundleMode = true;
                LuaConfig.UpdateMode = true;
                RDebug.Enable = true;
                BuglyMgr.Init();
                break;
            // RELEASE turns off Lua logging, RDebug and Unity's logger, and does not initialise
            // BuglyMgr.
            case RunState.RELEASE:
                LuaConfig.DebugMode = false;
                LuaConfig.LuaBundleMode = true;
                LuaConfig.UpdateMode = true;
                LuaConfig.IsLog = false;
                RDebug.Enable = false;
                Debug.logger.logEnabled = false;
                break;
            default:
                break;
        }
        RSingleton<LuaStart>.Instance.LoginLogic();
    }


    /// <summary>
    /// Queries a fixed HTTP address for ServerDomain and uses the response body as the server IP.
    /// An error or an empty body falls back to the domain name itself, e.g. an empty reply leaves
    /// ServerIp equal to ServerDomain. InitNetConfig runs on every path, so ServerConfig is always
    /// filled.
    /// </summary>
    IEnumerator ParseLoginDomian()
    {
        if (!Extranet)
        {
            DomainConfig.ServerIp = DomainConfig.LocalIp;
            InitNetConfig();
            yield break;
        }
        string host = DomainConfig.ServerDomain;
        WWW www = new WWW("http://119.29.29.29/d?dn=" + host);
        yield return www;
        if (www.error == null)
        {
            if (string.IsNullOrEmpty(www.text))
            {
                DomainConfig.ServerIp = host;
            }
            else
            {
                DomainConfig.ServerIp = www.text;
            }
        }
        else
        {
            DomainConfig.ServerIp = host;
        }
        // The request is released only after its text has been read.
        www.Dispose();
        www = null;
        InitNetConfig();
    }

    /// <summary>
    /// Waits for the same kind of lookup for the asset host, then stores that host name in
    /// Assets_Server_IP.
    /// </summary>
    IEnumerator ParseAssetsDomian()
    {
        string host = "assets-cdn.example";
        WWW www = new WWW("http://119.29.29.29/d?dn=" + host);
        yield return www;
        if (www.error == null)
        {
            if (string.IsNullOrEmpty(www.text))
            {
                DomainConfig.Assets_Server_IP = host;
            }
            else
            {
                DomainConfig.Assets_Server_IP = host;
            }
        }
        else
        {
            DomainConfig.Assets_Server_IP = host;
        }
        www.Dispose();
        www = null;
    }


    void InitNetConfig()
    {
        string format = "http://{0}:{1}";
        string url = string.Format(format, DomainConfig.ServerIp, DomainConfig.Port);
        ServerConfig.LoginUrl = url + ServerURLConfig.LoginUrl;
        ServerConfig.RegistUrl = url + ServerURLConfig.RegistUrl;
        ServerConfig.CreateUrl = url + ServerURLConfig.CreateUrl;
        ServerConfig.EnterUrl = url + ServerURLConfig.EnterUrl;
        ServerConfig.AnnouncementUrl = url + ServerURLConfig.AnnouncementUrl;
        ServerConfig.CheckNameUrl = url + ServerURLConfig.CheckNameUrl;
        ServerConfig.StatisticalUrl = url + ServerURLConfig.StatisticalUrl;
        ServerConfig.GameRankUrl = url + ServerURLConfig.GameRankUrl;
        ServerConfig.GameServerListUrl = url + ServerURLConfig.GameServerListUrl;
        ServerConfig.GameSelectServerUrl = url + ServerURLConfig.GameSelectServerUrl;
        ServerConfig.QuickSDKLoginUrl = url + ServerURLConfig.QuickSDKLoginUrl;
        ServerConfig.ChatUrl = url + ServerURLConfig.ChatUrl;
        ServerConfig.HaiWaiLoginUrl = url + ServerURLConfig.HaiWaiLoginUrl;

        // Payment endpoints use the same host but PayPort instead of Port.
        string url2 = string.Format(format, DomainConfig.ServerIp, DomainConfig.PayPort);
        ServerConfig.IAPCheckUrl = url2 + ServerURLConfig.IAPCheckUrl;
        ServerConfig.IAPPPayUrl = url2 + ServerURLConfig.IAPPPayUrl;
    }

    public enum RunState
    {
        DEBUG_LOCAL,
        DEBUG_WEB,
        RELEASE
    }

    //多语言类型
    public enum LanguageType
    {
        SimplifiedChinese = 1,
        //中文繁体
        TraditionalChinese = 2,
        //英语
        English = 3
    }
}
