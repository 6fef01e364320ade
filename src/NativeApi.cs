using UnityEngine;

/// <summary>
/// 原生Api
/// </summary>
public class NativeApi
{
	/// <summary>
	/// 打开百度地图
	/// </summary>
	public static void OpenBaiduMap(string key)
	{
		CallActivity("openBaiduMap", key);
    }

	/// <summary>
	/// 关闭百度地图
	/// </summary>
	public static void CloseBaiduMap()
	{
		CallActivity("closeBaiduMap");
	}

    /// <summary>
    /// 添加一个大头针，再地图上
    /// </summary>
    /// <param name="pointName">大头针名</param>
    /// <param name="roleName">角色名</param>
    /// <param name="power">玩家战力</param>
    /// <param name="pointId">大头针ID</param>
    public static void AddMapAnnotation(float latiude, float longitude, string pointName, string roleName, int power, int pointId)
    {
        CallActivity("addMapAnnotation", latiude, longitude, pointName, roleName, power, pointId);
    }

    // The map lives in the Android activity; nothing happens on other platforms.
    static void CallActivity(string method, params object[] args)
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call(method, args);
        }
    }
}
