namespace Cyriren.Platform.ViewStates;

internal record TabsTheme
{
	/// <summary>
	/// Every value is copied from the shared defaults, so a tabs theme created without an
	/// initializer matches them.
	/// </summary>
	public TabsTheme()
	{
		Font = DefaultTheme.Tabs.Font;
		SelectedFont = DefaultTheme.Tabs.SelectedFont;
		CounterFont = DefaultTheme.Tabs.CounterFont;
		Height = DefaultTheme.Tabs.Height;
		SelectedColor = DefaultTheme.Tabs.SelectedColor;
		GapFactor = DefaultTheme.Tabs.GapFactor;
	}

	public FontProperties Font { get; init; }
	public FontProperties SelectedFont { get; init; }
	public FontProperties CounterFont { get; init; }
	/// <summary>
	/// Height is kept as a string, not a number.
	/// </summary>
	public string Height { get; init; }
	public PaletteColor SelectedColor { get; init; }
	public int GapFactor { get; init; }
}
