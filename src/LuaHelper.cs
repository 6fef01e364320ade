using UnityEngine;
using System;
using LuaInterface;
using System.Reflection;

public static class LuaHelper
{
    //获取类型
    public static Type GetType(string typeName)
    {
        // Looks only in the UnityEngine assembly; types from other assemblies need the
        // two-argument overload.
        return Assembly.Load("UnityEngine").GetType(typeName);
    }

    //获取类型
    public static Type GetType(string typeName, string assemblyName)
    {
        // Assembly.Load throws if the name cannot be resolved; GetType returns null for an unknown
        // type.
        return Assembly.Load(assemblyName).GetType(typeName);
    }

    /// <summary>
    /// 面板管理器
    /// </summary>
    /// <returns></returns>
    public static PanelMgr GetPanelManager()
    {
        return PanelMgr.Instance;
    }

    /// <summary>
    /// 资源管理
    /// </summary>
    /// <returns></returns>
    public static ResourcesMgr GetResManager()
    {
        return ResourcesMgr.Instance;
    }

    public static TalkingDataMgr GetTalkingDataMgr()
    {
        return TalkingDataMgr.Instance;
    }

    /// <summary>
    /// Lua管理
    /// </summary>
    /// <returns></returns>
    public static LuaMgr GetLuaManager()
    {
        return LuaMgr.Instance;
    }

    /// <summary>
    /// Sound管理
    /// </summary>
    /// <returns></returns>
    public static SoundMgr GetSoundManager()
    {
        return SoundMgr.Instance;
    }

    /// <summary>
    /// 网络管理
    /// </summary>
    /// <returns></returns>
    public static SocketMgr GetSocketManager()
    {
        return SocketMgr.Instance;
    }

    /// <summary>
    /// Timer管理
    /// </summary>
    /// <returns></returns>
    public static TimerMgr GetTimerManager()
    {
        return TimerMgr.Instance;
    }

    /// <summary>
    /// 对象池管理器
    /// </summary>
    /// <returns></returns>
    public static ObjectPoolMgr GetObjPoolManager()
    {
        return ObjectPoolMgr.Instance;
    }

    /// <summary>
    /// 获得聊天管理器
    /// </summary>
    public static ChatMgr GetChatManager()
    {
        return ChatMgr.Instance;
    }

    /// <summary>
    /// 获得游戏管理器
    /// </summary>
    /// <returns></returns>
    public static GameMgr GetGameManager()
    {
        return GameMgr.Instance;
    }

    /// <summary>
    /// 获得QuickSDK管理
    /// </summary>
    /// <returns></returns>
    public static QuickMgr GetQuickManager()
    {
        return QuickMgr.Instance;
    }

   public static SdkEngineScript GetHaiWaiManager()
    {
        return SdkEngineScript.instance;
    }

    public static ShareMgr GetShareManager()
    {
        return ShareMgr.Instance;
    }

    /// <summary>
    /// IAP管理
    /// </summary>
    /// <returns></returns>
    public static IAPMgr GetIAPManager()
    {
        return IAPMgr.Instance;
    }

    /// <summary>
    /// 上报资料管理
    /// </summary>
    /// <returns></returns>
    public static StatisticalMgr GetStatisticalMgr()
    {
        return StatisticalMgr.Instance;
    }

    /// <summary>
    /// 爱贝支付管理类
    /// </summary>
    /// <returns></returns>
    public static IappPayMgr GetIappPayManager()
    {
        return IappPayMgr.Instance;
    }

    /// <summary>
    /// 获取bool
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static bool GetBool(string key)
    {
        // Stored as int 1 or 0; any other stored int reads as false.
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    /// <summary>
    /// 获取bool
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static bool GetBool(string key, bool value)
    {
        int iValue = value == true ? 1 : 0;
        // The bool default is turned into 1 or 0 so a missing key returns it.
        return PlayerPrefs.GetInt(key, iValue) == 1;
    }

    /// <summary>
    /// 设置bool
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value == true ? 1 : 0);
    }

    /// <summary>
    /// 获取float
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static float GetFloat(string key)
    {
        // Returns 0 for a missing key.
        return PlayerPrefs.GetFloat(key);
    }
    /// <summary>
    /// 获取float
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static float GetFloat(string key, float defaultValue)
    {
        return PlayerPrefs.GetFloat(key, defaultValue);
    }

    /// <summary>
    /// 设置float
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static void SetFloat(string key, float value)
    {
        PlayerPrefs.SetFloat(key, value);
    }

    /// <summary>
    /// 设置String
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }

    /// <summary>
    /// 获取String
    /// </summary>
    /// <param name="key"></param>
    /// <returns></returns>
    public static string GetString(string key)
    {
        // A missing key returns an empty string, never null.
        return PlayerPrefs.GetString(key, string.Empty);
    }

    /// <summary>
    /// 通用回调带ByteBuffer数据
    /// </summary>
    /// <param name="data"></param>
    ///  <param name="func">回调函数</param>
    public static void OnCallLuaFunc(LuaByteBuffer data, LuaFunction func)
    {
        if (func != null) func.Call(data);
        // Logs after the call and throws if data.buffer is null.
        RDebug.LogWarning("OnCallLuaFunc length:>>" + data.buffer.Length);
    }

    public static void OnJsonCallFunc(string data, LuaFunction func)
    {
        // data.Length throws on a null string before the callback is reached.
        RDebug.LogWarning("OnJsonCallback data:>>" + data + " lenght:>>" + data.Length);

        if (func != null)
        {
            func.Call(data);
        }
    }
}
