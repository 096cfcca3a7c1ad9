namespace Cyriren.Presentation.Elements;

/// <summary>
/// Where an AudioRecorder is in its recording; a new instance replaces the old one on every
/// change, so unset flags read as false.
/// </summary>
public sealed class AudioRecorderState
{
    public bool Recording { get; init; }

    public bool Paused { get; init; }

    /// <summary>
    /// Set when the client reported a recording error.
    /// </summary>
    public string? ErrorMessage { get; init; }

    public bool Error => ErrorMessage != null;
}
