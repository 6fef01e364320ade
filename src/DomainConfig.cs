using UnityEngine;

/// <summary>
/// 服务器域名配置
/// </summary>
public static class DomainConfig
{
    /// <summary>
    /// 内网IP
    /// </summary>
    public const string LocalIp = "192.168.3.41";
    /// <summary>
    /// 游戏登录服务器域名
    /// </summary>
    public const string ServerDomain = "203.0.113.10";

	/// <summary>
	/// 游戏登录服务器IP
	/// </summary>
	public static string ServerIp = string.Empty;
    /// <summary>
    /// 游戏登录服务器端口
    /// </summary>
    public const int Port = 10081;
    /// <summary>
    /// 游戏支付服务器端口
    /// </summary>
    public const int PayPort = 10082;
    /// <summary>
    /// 资源服务器域名
    /// </summary>
    public const string Assets_Cache_Domain = "http://assets.example";
	/// <summary>
	/// Cloudfr域名
	/// </summary>
	public const string Assets_Domain = "assets.example";
	/// <summary>
	/// Amazon S3 域名
	/// </summary>
	public static string Assets_Server_IP = string.Empty;
}
