namespace Cyriren.Presentation.Elements;

/// <summary>
/// Where a VideoRecorder is in its recording; a new instance replaces the old one on every change.
/// </summary>
public sealed class VideoRecorderState
{
    public bool Recording { get; init; }

    public bool Paused { get; init; }

    public bool Error { get; init; }
}
