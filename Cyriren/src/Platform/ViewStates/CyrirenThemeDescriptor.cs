/*
 * Describes a theme as immutable records for System.Text.Json: a required color set, optional font
 * settings, an optional web font built from font faces, and navigation and calendar color choices.
 * Null optional values are left out of the written JSON.
 */
using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

internal sealed record CyrirenThemeDescriptor
{
    /// <summary>
    /// Defaults to 3, which is also kept when the JSON being read lacks this property.
    /// </summary>
    public int SchemaVersion { get; init; } = 3;
    public required CyrirenThemeColorsDescriptor Colors { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? FontFamily { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public double? LetterSpacingEm { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public CyrirenWebFontDescriptor? WebFont { get; init; }
    public ThemeDescriptorNavigationAccentTarget NavigationAccentTarget { get; init; }
    public ThemeDescriptorColorReference NavigationAccentColor { get; init; }
    [JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)]
    public string? NavigationSurfaceStyle { get; init; }
    public ThemeDescriptorColorReference CalendarSelectedDateColor { get; init; }
}
internal sealed record CyrirenWebFontDescriptor(
    string Name,
    IReadOnlyList<CyrirenWebFontFaceDescriptor> Faces,
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] double? LetterSpacingEm)
{
    /// <summary>
    /// The default record equality would compare the Faces list by reference. Here, two fonts whose
    /// faces are equal and in the same order are equal, even if the lists are separate instances.
    /// </summary>
    public bool Equals(CyrirenWebFontDescriptor? other) =>
        other is not null &&
        Name == other.Name &&
        LetterSpacingEm == other.LetterSpacingEm &&
        Faces.SequenceEqual(other.Faces);

    /// <summary>
    /// Matches Equals by hashing the name ordinally, then the spacing, then each face in order.
    /// </summary>
    public override int GetHashCode()
    {
        var hash = new HashCode();
        hash.Add(Name, StringComparer.Ordinal);
        hash.Add(LetterSpacingEm);

        foreach (var face in Faces)
        {
            hash.Add(face);
        }

        return hash.ToHashCode();
    }
}

/// <summary>
/// As a record, each face compares by value, which the web font's equality relies on.
/// </summary>
internal sealed record CyrirenWebFontFaceDescriptor(
    string Source,
    int Weight,
    string Style,
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] int? MaxWeight,
    [property: JsonIgnore(Condition = JsonIgnoreCondition.WhenWritingNull)] string? UnicodeRange);
