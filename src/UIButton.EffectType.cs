/// <summary>
/// Button state highlighting effect type.
/// </summary>

public enum E_ButtonEffect
{
	/// <summary>
	/// Values are implicit from 0, so reordering changes stored numbers.
	/// </summary>
	Transform,   // 平移；缩放
	ColorTint,   // 颜色渐变过渡
	SpriteSwap,  // 图片替换
}
