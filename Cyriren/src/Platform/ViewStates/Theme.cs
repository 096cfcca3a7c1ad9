namespace Cyriren.Platform.ViewStates;

internal record Theme
{
	public Theme()
	{
		Palette = new PaletteOptions();
		// The spacing record is assigned directly from the defaults, while palette and components
		// are built fresh.
		Spacing = DefaultTheme.Spacing;
		Components = new ComponentsThemeOptions();
	}

	public PaletteOptions Palette { get; init; }
	public SpacingOptions Spacing { get; init; }
	public ComponentsThemeOptions Components { get; init; }
	public CyrirenThemeDescriptor Descriptor { get; init; }
}
