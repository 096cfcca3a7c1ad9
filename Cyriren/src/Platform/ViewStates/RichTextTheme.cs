namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Each property starts from the shared default and can be replaced per instance through an init
/// accessor in an object initializer.
/// </summary>
internal record RichTextTheme
{
	public RichTextTheme()
	{
		TableColumResizeHandleColor = DefaultTheme.RichText.TableColumResizeHandleColor;
		TableSelectedCellColor = DefaultTheme.RichText.TableSelectedCellColor;
		TableSelectedCellAlphaFactor = DefaultTheme.RichText.TableSelectedCellAlphaFactor;
	}

	// color for the column resize handle
	public PaletteColor TableColumResizeHandleColor { get; init; }

	// color for the selected cell background
	public PaletteColor TableSelectedCellColor { get; init; }

	// transparency factor for the selected cell background
	public double TableSelectedCellAlphaFactor { get; init; }
}
