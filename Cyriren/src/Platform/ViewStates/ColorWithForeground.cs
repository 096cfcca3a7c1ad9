namespace Cyriren.Platform.ViewStates;

/// <summary>
/// A background colour and the colour of what is drawn on it, both as HTML colour strings such as
/// "#FFFFFF".
/// </summary>
internal record ColorWithForeground
{
    public required string Base { get; init; }

    public required string Foreground { get; init; }
}
