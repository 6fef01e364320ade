namespace AnimationOrTween
{
	/// <summary>
	/// Which direction to play the tween in.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Toggle is zero, so default(Direction) is Toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}
}
