using UnityEngine;

/// <summary>
/// 游戏逻辑服务器URL配置
/// </summary>
public static class ServerConfig
{
    /// <summary>
    /// POST地址：登录
    /// </summary>
    public static string LoginUrl = string.Empty;

    /// <summary>
    /// POST地址：注册
    /// </summary>
    public static string RegistUrl = string.Empty;

    /// <summary>
    /// POST地址：创建角色
    /// </summary>
    public static string CreateUrl = string.Empty;

    /// <summary>
    /// POST地址：进入游戏
    /// </summary>
    public static string EnterUrl = string.Empty;

    /// <summary>
    /// POST地址：公告
    /// </summary>
    public static string AnnouncementUrl = string.Empty;

    /// <summary>
    /// POST地址：确定改名
    /// </summary>
    public static string CheckNameUrl = string.Empty;

    /// <summary>
    /// POST地址：游戏统计
    /// </summary>
    public static string StatisticalUrl = string.Empty;

    /// <summary>
    /// POST地址：游戏榜单
    /// </summary>
    public static string GameRankUrl = string.Empty;

    /// <summary>
    /// POST地址：游戏服务器列表
    /// </summary>
    public static string GameServerListUrl = string.Empty;
    
    /// <summary>
    /// POST地址：游戏选区地址返回
    /// </summary>
    public static string GameSelectServerUrl = string.Empty;
    /// <summary>
    /// POST地址：QuickSDK快速登录
    /// </summary>
    public static string QuickSDKLoginUrl = string.Empty;

    /// <summary>
    /// POST地址：IAPCheckUrl
    /// </summary>
    public static string IAPCheckUrl = string.Empty;

    /// <summary>
    /// POST地址：爱贝非越狱充值
    /// </summary>
    public static string IAPPPayUrl = string.Empty;


    /// <summary>
    /// POST地址：游戏聊天
    /// </summary>
    public static string ChatUrl = string.Empty;

    /// <summary>
    /// POST地址：玛雅登录
    /// </summary>
    public static string MaYaLoginUrl = string.Empty;

    /// <summary>
    /// POST地址：海外登录
    /// </summary>
    public static string HaiWaiLoginUrl = string.Empty;

    /// <summary>
    /// POST地址：海外服务器编号
    /// </summary>
    public static string HaiWaiOffPayUrl = string.Empty;

    /// <summary>
    /// POST地址：海外服务器编号
    /// </summary>
    public static string HaiWaiIosPayUrl = string.Empty;


    /// <summary>
    /// POST地址：海外支付服务器编号
    /// </summary>
    public static string HaiWaiGooglePayUrl = string.Empty;

}
