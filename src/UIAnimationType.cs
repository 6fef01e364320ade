/// <summary>
/// Two UI animation kinds, numbered by default: CenterScale 0, RightToLeft 1.
/// </summary>
public enum UIAnimationType
{
	CenterScale,
	RightToLeft,	
}
