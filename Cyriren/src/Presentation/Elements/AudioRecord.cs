namespace Cyriren.Presentation.Elements;

/// <summary>
/// One audio recording of an AudioRecorder: its session id, format and the size and length reached
/// so far. A new instance replaces the old one on every change.
/// </summary>
public sealed class AudioRecord
{
    internal AudioRecord() { }

    public Guid Id { get; init; }

    public AudioSettings Audio { get; init; }

    public string FileExtension { get; init; }

    public string MimeType { get; init; }

    public TimeSpan Duration { get; init; }

    public long LengthInBytes { get; init; }
}
