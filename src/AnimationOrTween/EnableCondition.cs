namespace AnimationOrTween
{
	/// <summary>
	/// What to do with the object if it's already active.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Implicit values 0 to 2; DoNothing is the default.
		/// </summary>
		DoNothing,
		EnableThenPlay,
		IgnoreDisabledState,
	}
}
