using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// A colour with its interaction shades and the text colour drawn on it; all five are required,
/// so an instance always carries a full set.
/// </summary>
internal record ColorWithStates
{
    public required Color Base { get; init; }

    public required Color Hover { get; init; }

    public required Color Active { get; init; }

    public required Color Disabled { get; init; }

    public required Color Foreground { get; init; }
}
