namespace AnimationOrTween
{
	/// <summary>
	/// Direction determines the playback when using Trigger.OnClick or Trigger.OnClickHover events.
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// The sign gives the direction: -1 reverse, 1 forward, 0 toggle.
		/// </summary>
		Reverse = -1,
		Toggle = 0,
		Forward = 1,
	}

	/// <summary>
	/// Animator Enabled state refers to when the animated object is disabled: after play forward or after play in reverse.
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// The same sign convention as Direction: -1 means after reverse, 1 means after forward.
		/// </summary>
		DisableAfterReverse = -1,
		DoNotDisable = 0,
		DisableAfterForward = 1,
	}

	/// <summary>
	/// Action to perform on a game object if it was disabled, and play was issued.
	/// </summary>

	public enum EnableCondition
	{
		DoNothing = 0,
		EnableThenPlay = 1,
		IgnoreDisabledState = 2,
	}

	/// <summary>
	/// Animation event trigger handled by this script.
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// The numbers are explicit because serialized triggers are stored as integers.
		/// </summary>
		OnClick = 0,
		OnHover = 1,
		OnPress = 2,
		OnHoverTrue = 3,
		OnHoverFalse = 4,
		OnPressTrue = 5,
		OnPressFalse = 6,
		OnActivate = 7,
		OnActivateTrue = 8,
		OnActivateFalse = 9,
		OnDoubleClick = 10,
		OnSelect = 11,
		OnSelectTrue = 12,
		OnSelectFalse = 13,
	}
}
