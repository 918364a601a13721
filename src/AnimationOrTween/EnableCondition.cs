namespace AnimationOrTween
{
	public enum EnableCondition
	{
		/// <summary>
		/// Sets how a tween treats a target that is disabled when triggered.
		/// </summary>
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}
}
