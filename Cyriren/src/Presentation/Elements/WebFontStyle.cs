namespace Cyriren.Presentation.Elements;

/// <summary>A CSS font style variant.</summary>
public enum WebFontStyle
{
    /// <summary>
    /// WebFontFamily rejects any value outside these three members.
    /// </summary>
    Normal,
    Italic,
    Oblique
}
