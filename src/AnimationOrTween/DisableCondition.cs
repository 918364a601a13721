namespace AnimationOrTween
{
	public enum DisableCondition
	{
		/// <summary>
		/// The sign matches Direction: the tween is disabled after finishing in that direction.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}
}
