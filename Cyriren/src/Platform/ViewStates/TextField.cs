namespace Cyriren.Platform.ViewStates;

internal record TextFieldTheme
{
	public TextFieldTheme()
	{
		SpaceFactor = DefaultTheme.TextField.SpaceFactor;
		Font = DefaultTheme.TextField.Font;
	}

	public TextFieldSpaceFactor SpaceFactor { get; init; }

	public FontProperties Font { get; init; }
}

/// <summary>
/// Both factors start at one rather than zero.
/// </summary>
internal record TextFieldSpaceFactor
{
	public TextFieldSpaceFactor()
	{
		Vertical = 1;
		Horizontal = 1;
	}

	public int Vertical { get; init; }
	public int Horizontal { get; init; }
}
