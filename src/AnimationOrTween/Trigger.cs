namespace AnimationOrTween
{
	/// <summary>
	/// Type of input that will trigger the tween.
	/// The True and False forms fire only on that edge of the event; the plain forms fire on both.
	/// </summary>
	public enum Trigger
	{
		OnClick,
		OnHover,
		OnPress,
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,
		OnActivate,
		OnActivateTrue,
		OnActivateFalse,
		OnDoubleClick,
		OnSelect,
		OnSelectTrue,
		OnSelectFalse,
	}
}
