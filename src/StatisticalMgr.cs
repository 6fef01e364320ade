/*
 * Posts analytics events to a statistics endpoint as HTTP form data, only when the configured SDK
 * is HaiWaiSDK. Each event carries the event type, a cached device identifier and an application
 * ID chosen from the Lua channel, plus fields that depend on the event type. The short overload
 * fills every identity field with "0". Any reply other than "OK" is written to the error log.
 */
using RFramework;
using RFramework.Net;
using UnityEngine;

/// <summary>
/// 统计管理器
/// </summary>
public class StatisticalMgr : RSingleton<StatisticalMgr>
{
    private static System.Action<string> responseCallback;
    /// <summary>
    /// Stays empty until DeviceUniqueId is first read, then holds
    /// SystemInfo.deviceUniqueIdentifier.
    /// </summary>
    private string deviceUniqueID = string.Empty;

    /// <summary>
    /// 获取设备ID
    /// </summary>
    public string DeviceUniqueId
    {
        get
        {
            if (string.IsNullOrEmpty(deviceUniqueID))
            {
                GetDeviceUniqueID();
            }
            return deviceUniqueID;
        }
    }

    /// <summary>
    /// 获取应用ID
    /// </summary>
    public string AppId
    {
        get
        {
            // Recomputed on every read, so it follows the current channel.
            return GetAppID();
        }
    }

    private void GetDeviceUniqueID()
    {
        deviceUniqueID = SystemInfo.deviceUniqueIdentifier;
    }

    /// <summary>
    /// 发送统计数据
    /// </summary>
    /// <param name="url"></param>
    /// <param name="mainType"></param>
    /// <param name="param"></param>
    public void SendStatisticalData(string url, DM_MainType mainType, string param)
    {
        SendStatisticalData(url, mainType, param, "0", "0", "0", "0", "0");
    }

    /// <summary>
    /// 发送统计数据
    /// </summary>
    /// <param name="url"></param>
    /// <param name="mainType"></param>
    /// <param name="param"></param>
    /// <param name="userId"></param>
    /// <param name="username"></param>
    /// <param name="playerId"></param>
    /// <param name="serverId"></param>
    /// <param name="playerName"></param>
    public void SendStatisticalData(string url, DM_MainType mainType, string param, string userId, string username, string playerId, string serverId, string playerName)
    {
        // Every other SDK type returns before a form or request is created.
        if (SDKConfig.sdkType != (int)SDKType.HaiWaiSDK)
        {
            return;
        }
        WWWForm wf = new WWWForm();
        wf.AddField("main_type", (int)mainType);
        wf.AddField("device_id", DeviceUniqueId);
        wf.AddField("app_id", GetAppID());
        wf.AddField("user_id", userId);
        // Only NewRegisterAccount sends username. NewRegisterCharacter and NodeChanges send server
        // and player IDs, and NodeChanges sends param under step. All other types send param and
        // player_id.
        if (mainType == DM_MainType.NewRegisterAccount)
        {
            wf.AddField("username", username);
        }
        else if (mainType == DM_MainType.NewRegisterCharacter)
        {
            wf.AddField("server_id", serverId);
            wf.AddField("player_id", playerId);
            wf.AddField("player_name", playerName);
        }
        else if (mainType == DM_MainType.NodeChanges)
        {
            wf.AddField("server_id", serverId);
            wf.AddField("player_id", playerId);
            wf.AddField("step", param);
        }
        else
        {
            wf.AddField("param", param);
            wf.AddField("player_id", playerId);
        }
        // The callback only logs a reply that is not exactly OK; nothing is retried.
        RHttp.Send(url, wf, delegate (string val)
        {
            if ("OK" != val)
            {
                Debug.LogError(val);
            }
        });
    }

    private string GetAppID()
    {
        string appId = string.Empty;
        // Channels 1, 2 and 3 map to fixed IDs; any other value, 0 included, falls back to the
        // bundle identifier.
        int i = LuaApi.GetChannel();
        if (i == 1) {
            appId = "APP_ID_TEST";
        } else if (i == 2) {
            appId = "APP_ID_OFFICIAL";
        }else if (i == 3)
        {
            appId = "APP_ID_GOOGLE";
        }
        else
        {
            appId = LuaApi.GetBundleIdentifier();
        }
        return appId;
    }
}
