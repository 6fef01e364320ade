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

    }

	/// <summary>
	/// 关闭百度地图
	/// </summary>
	public static void CloseBaiduMap()
	{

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

    }
}
