namespace Cyriren.Presentation.Elements;

/// <summary>Describes one local font resource of a <see cref="WebFontFamily"/>.</summary>
/// <param name="Source">
/// The relative URL of the font resource. Protocol-relative URLs, absolute URIs, backslashes,
/// and control characters are rejected when the font family is constructed.
/// </param>
/// <param name="Weight">The lowest font weight supported by this resource, or the constant weight for a static font.</param>
/// <param name="MaxWeight">The highest font weight for a variable font, or <c>null</c> for a static font.</param>
/// <param name="Style">The font style represented by this resource.</param>
/// <param name="UnicodeRange">The optional CSS <c>unicode-range</c> descriptor for script-specific font resources.</param>
public sealed record WebFontFace(
    string Source,
    int Weight = 400,
    WebFontStyle Style = WebFontStyle.Normal,
    int? MaxWeight = null,
    string? UnicodeRange = null);
