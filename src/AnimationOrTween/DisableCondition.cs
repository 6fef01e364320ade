namespace AnimationOrTween
{
	/// <summary>
	/// What to do with the object after the tween finishes.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Signs match Direction: -1 after Reverse, 1 after Forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
