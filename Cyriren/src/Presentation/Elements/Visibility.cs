namespace Cyriren.Presentation.Elements;

/// <summary>
/// VisibleEnabled is 0, so an unset field reads as VisibleEnabled.
/// </summary>
enum Visibility
{
	VisibleEnabled,
	VisibleDisabled,
	Hidden,
	/// <summary>
	/// Older names still used by some controllers: Visible aliases VisibleEnabled, Disabled aliases
	/// VisibleDisabled.
	/// </summary>
	Visible = VisibleEnabled,
	Disabled = VisibleDisabled
}
