namespace Cyriren.Presentation.Elements;

public enum ButtonStyle
{
	/// <summary>
	/// Neutral aliases Default, so both are 0 and parse to the same value.
	/// </summary>
	Neutral = Default,
	Default = 0,
	/// <summary>
	/// Takes 1 from its position after Default = 0, not after Neutral.
	/// </summary>
	NeutralFilled,
	Primary,
	PrimaryFilled,
	Secondary,
	SecondaryFilled,
	Success,
	SuccessFilled,
	Warning,
	WarningFilled,
	Danger,
	DangerFilled,
	/// <summary>
	/// Older names: Grey aliases Default (the neutral grey), Green aliases Success.
	/// </summary>
	Grey = Default,
	Green = Success
}
