using UnityEngine;

/// <summary>
/// 游戏逻辑服务器URL配置
/// </summary>
public static class ServerURLConfig
{
    /// <summary>
    /// POST地址：（官网渠道）登录
    /// </summary>
    public static string LoginUrl = "/game_login_official.php";
    /// <summary>
    /// POST地址：注册
    /// </summary>
    public static string RegistUrl = "/game_register_official.php";
    /// <summary>
    /// POST地址：创建角色
    /// </summary>
    public static string CreateUrl = "/game_create_player.php";
    /// <summary>
    /// POST地址：进入游戏
    /// </summary>
    public static string EnterUrl = "/game_enter_game.php";
    /// <summary>
    /// POST地址：公告
    /// </summary>
    public static string AnnouncementUrl = "/announcement_list.php";
    /// <summary>
    /// POST地址：确定改名
    /// </summary>
    public static string CheckNameUrl = "/game_change_name.php";
    /// <summary>
    /// POST地址：游戏统计
    /// </summary>
    public static string StatisticalUrl = "/game_operation_analysis.php";
    /// <summary>
    /// POST地址：游戏榜单
    /// </summary>
    public static string GameRankUrl = "/game_rank.php";
    /// <summary>
    /// POST地址：游戏服务器列表
    /// </summary>
    public static string GameServerListUrl = "/game_server_list.php";
    /// <summary>
    /// POST地址：游戏选区地址返回
    /// </summary>
    public static string GameSelectServerUrl = "/game_select_server.php";
    /// <summary>
    /// POST地址：QuickSDK快速登录
    /// </summary>
	public static string QuickSDKLoginUrl = "/game_login_QuickSDK.php";
    /// <summary>
    /// POST地址：IAPCheckUrl
    /// </summary>
    public static string IAPCheckUrl = "/game_payback_IosIap.php";
    /// <summary>
    /// POST地址：爱贝非越狱充值
    /// </summary>
    public static string IAPPPayUrl = "/game_pay_iapppay.php"; 
    /// <summary>
    /// POST地址：游戏聊天
    /// </summary>
    public static string ChatUrl = "/game_allservice_chat.php";
    /// <summary>
    /// POST地址：玛雅登录
    /// </summary>
    public static string MaYaLoginUrl = "/game_login_maya.php";
    /// <summary>
    /// POST地址：海外登录
    /// </summary>
    public static string HaiWaiLoginUrl = "/game_login_haiwai.php";
    /// <summary>
    /// POST地址：海外支付服务器编号
    /// </summary>
    public static string HaiWaiOffPayUrl = "/game_payback_haiwai_official.php";
    /// <summary>
    /// POST地址：海外支付服务器编号
    /// </summary>
    public static string HaiWaiIosPayUrl = "/game_payback_haiwai_ios.php";


    /// <summary>
    /// POST地址：海外支付服务器编号
    /// </summary>
    public static string HaiWaiGooglePayUrl = "/game_payback_haiwai_googleplay.php";

    /// <summary>
    /// This is only a path starting with a slash and holds no host or port. Like the other fields
    /// it is a mutable static, so any code can overwrite it at runtime.
    /// </summary>
    public static string BeldeMexLoginUrl = "/game_login_beldemex.php";
}
