namespace Cyriren.Presentation.Elements;

/// <summary>
/// VisibleEnabled is 0, so an unset field reads as VisibleEnabled.
/// </summary>
enum Visibility
{
	VisibleEnabled,
	VisibleDisabled,
	Hidden
}
