namespace Cyriren.Platform.ViewStates;

internal record TagTheme
{
	/// <summary>
	/// Both values come from the shared tag defaults unless set in an initializer.
	/// </summary>
	public TagTheme()
	{
		DefaultColor = DefaultTheme.Tag.DefaultColor;
		SoftAlphaFactor = DefaultTheme.Tag.SoftAlphaFactor;
	}

	public PaletteColor DefaultColor { get; init; }
	public double SoftAlphaFactor { get; init; }
}
