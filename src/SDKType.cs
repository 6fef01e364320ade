/// <summary>
/// Values start at 1, so default(SDKType) matches no member.
/// </summary>
public enum SDKType
{
	/// <summary>
	/// 官方
	/// </summary>
	Official = 1,
	/// <summary>
	/// 百易渠道
	/// </summary>
	Baiyi = 2,
	/// <summary>
	/// QuickSDK渠道
	/// </summary>
	QuickSDK = 3,
	/// <summary>
	/// 海外渠道
	/// </summary>
	HaiWaiSDK = 4,
}
