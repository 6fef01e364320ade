/// <summary>
/// UNKNOW is zero, so an unset Gender reads as unknown.
/// </summary>
public enum Gender
{
	/// <summary>
	/// 不确定性别的
	/// </summary>
	UNKNOW = 0,
	/// <summary>
	/// 男性
	/// </summary>
	MALE = 1,
	/// <summary>
	/// 女性
	/// </summary>
	FEMALE = 2,
}
