using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Main, Dark and Paper are required, so an instance cannot be built without all three tones.
/// </summary>
internal record PaletteBackgroundColor
{
    public required Color Main { get; init; }

    public required Color Dark { get; init; }

    public required Color Paper { get; init; }
}
