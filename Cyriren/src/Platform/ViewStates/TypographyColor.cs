namespace Cyriren.Platform.ViewStates;

using System.Diagnostics.CodeAnalysis;

/// <summary>
/// Typography colour pair; both colours must be set at construction because the properties are
/// required.
/// </summary>
record TypographyColor {
    public required Presentation.Elements.Color Primary { get; init; }
    public required Presentation.Elements.Color Secondary { get; init; }
}
