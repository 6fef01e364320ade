/// <summary>
/// Channel engine; ZIPAI builds are the QuickSDK ones.
/// </summary>
public enum SdkEngineType
{
	ZIPAI = (int)SDKType.QuickSDK,
}
