/*
 * Starts a test client. It resolves the login server and builds the server URLs, forces debug Lua
 * settings and resolves the asset host. It then adds TalkingDataMgr, LuaMgr and RobotSocketMgr to
 * the shared Temporary object and calls the Robot Lua script's Init with this GameObject.
 * Everything runs in sequence inside one coroutine, so the Lua side starts only after both lookups
 * and the URL setup are done.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 入口类
/// </summary>
public class Robot : MonoBehaviour
{
    /// <summary>
    /// When false, LocalIp is used and no login lookup is made.
    /// </summary>
    public bool Extranet;
    IEnumerator Start()
    {
        yield return StartCoroutine(ParseLoginDomian());
        LuaConfig.Extranet = Extranet;
        LuaConfig.IsLog = true;
        GameConst.IsLogin = true;
        
        LuaConfig.UseAssetBundle = true;
        LuaConfig.DebugMode = true;
        LuaConfig.LuaBundleMode = false;
        LuaConfig.UpdateMode = false;
        RDebug.Enable = true;
        yield return StartCoroutine(ParseAssetsDomian());
        RFramework.RCoroutine.Temporary.AddComponent<TalkingDataMgr>();
        RFramework.RCoroutine.Temporary.AddComponent<LuaMgr>();
        RFramework.RCoroutine.Temporary.AddComponent<RobotSocketMgr>();
        // Resumes no earlier than the next frame, giving the added components time to start before
        // LuaMgr.Instance is used.
        yield return new WaitForSeconds(0.1f);
        LuaMgr.Instance.InitStart();
        // The script is loaded before its Init function is called with this GameObject as
        // argument.
        LuaMgr.Instance.DoFile("Robot/Robot");
        LuaTools.CallMethod("Robot", "Init", gameObject);
    }

    /// <summary>
    /// A non-empty body becomes ServerIp; an error or empty body falls back to ServerDomain.
    /// InitNetConfig runs on every path.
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
        www.Dispose();
        www = null;
        InitNetConfig();
    }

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
                DomainConfig.Assets_Server_IP = www.text + "/luna";
            }
        }
        else
        {
            DomainConfig.Assets_Server_IP = host;
        }
        www.Dispose();
        www = null;
    }


    /// <summary>
    /// Builds the login URLs from ServerIp and Port, and the two payment URLs from ServerIp and
    /// PayPort.
    /// </summary>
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

        string url2 = string.Format(format, DomainConfig.ServerIp, DomainConfig.PayPort);
        ServerConfig.IAPCheckUrl = url2 + ServerURLConfig.IAPCheckUrl;
        ServerConfig.IAPPPayUrl = url2 + ServerURLConfig.IAPPPayUrl;
    }
}
