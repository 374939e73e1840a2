namespace AnimationOrTween
{
	/// <summary>
	/// Trigger determines how a button press is handled
	/// </summary>

	public enum Trigger
	{
		/// <summary>
		/// Play the animation when the mouse click or touch occurs.
		/// </summary>

		OnClick,
		
		/// <summary>
		/// Play the animation when the mouse hovers over the collider.
		/// This makes sense to use if this script is attached to a toggle button.
		/// </summary>

		OnHover,

		/// <summary>
		/// Play the animation when the mouse or touch gets pressed down.
		/// </summary>

		OnPress,

		/// <summary>
		/// These four play only when hover or press turns on, or turns off.
		/// </summary>
		OnHoverTrue,
		OnHoverFalse,
		OnPressTrue,
		OnPressFalse,

		/// <summary>
		/// Play the animation when the OnActivate() event gets triggered
		/// </summary>

		OnActivate,

		/// <summary>
		/// Play the animation when the OnActivate() event gets triggered with 'true' parameter.
		/// </summary>

		OnActivateTrue,

		/// <summary>
		/// Play the animation when the OnActivate() event gets triggered with 'false' parameter.
		/// </summary>

		OnActivateFalse,

		/// <summary>
		/// Play the animation on a double click.
		/// </summary>

		OnDoubleClick,

		/// <summary>
		/// Play the animation when the OnSelect() event gets triggered.
		/// </summary>

		OnSelect,

		/// <summary>
		/// Play the animation when the OnSelect() event gets triggered with 'true' parameter.
		/// </summary>

		OnSelectTrue,

		/// <summary>
		/// Play the animation when the OnSelect() event gets triggered with 'false' parameter.
		/// </summary>

		OnSelectFalse,
	}

	/// <summary>
	/// Direction determines how the animation is played by the tween commands
	/// </summary>

	public enum Direction
	{
		/// <summary>
		/// Play the animation from the end to the start.
		/// </summary>

		Reverse = -1,

		/// <summary>
		/// If the tween is currently at the beginning, start playing the animation towards the end.
		/// If the tween is not currently at the beginning, then start playing the reverse animation towards the beginning.
		/// </summary>

		Toggle = 0,

		/// <summary>
		/// Play the animation from the start to the end.
		/// </summary>

		Forward = 1,
	}

	/// <summary>
	/// What to do when the animation tween finishes playing
	/// </summary>

	public enum DisableCondition
	{
		/// <summary>
		/// Do not disable the animated game object / component
		/// </summary>
 
		DoNotDisable = 0,

		/// <summary>
		/// Only disable the animated game object / component if the tween is playing in reverse
		/// </summary>

		DisableAfterReverse = -1,

		/// <summary>
		/// Only disable the animated game object / component if the tween is playing forward
		/// </summary>

		DisableAfterForward = 1,
	}

	/// <summary>
	/// What to do if the tween object is disabled when a command to start playing the tween arrives.
	/// </summary>

	public enum EnableCondition
	{
		/// <summary>
		/// Do nothing if the tween is disabled
		/// </summary>

		DoNothing = 0,

		/// <summary>
		/// Enable the object and tween, then play the tween
		/// </summary>

		EnableThenPlay,

		/// <summary>
		/// Ignore the fact that the tween is disabled and play the animation immediately
		/// </summary>

		IgnoreDisabledState,
	}
}
