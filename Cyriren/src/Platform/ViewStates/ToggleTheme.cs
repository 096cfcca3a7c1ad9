namespace Cyriren.Platform.ViewStates;

internal record ToggleTheme
{
	/// <summary>
	/// Off and on colours come from the shared defaults unless set in an initializer.
	/// </summary>
	public ToggleTheme()
	{
		OffColor = DefaultTheme.Toggle.OffColor;
		OnColor = DefaultTheme.Toggle.OnColor;
	}

	public PaletteColor OffColor { get; init; }
	public PaletteColor OnColor { get; init; }
}
