namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Both values default to zero when not set in an initializer.
/// </summary>
internal record SpacingOptions
{
	public int Horizontal { get; init; }
	public int Vertical { get; init; }
}
