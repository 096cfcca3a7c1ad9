/*
 * Describes a screen recorder view: video and audio capture settings, MIME type, bit rates, chunk
 * interval, size strings and visibility, plus the event types the view expects back. Equality
 * compares the configuration fields and then the base state, so two views with the same settings
 * compare equal even when their expected event lists differ.
 */
namespace Cyriren.Platform.ViewStates;

internal class ScreenRecorderState : BaseViewState<ScreenRecorderState>
{
    /// <summary>
    /// Shared by every instance that keeps the default, so changing an element of this array would
    /// change it for all of them.
    /// </summary>
    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.StreamReady,
        ViewStateEventType.StreamError,
        ViewStateEventType.RecordingStarted,
        ViewStateEventType.RecordingStopped,
        ViewStateEventType.RecordingError,
        ViewStateEventType.VideoChunk,
    ];

    public override ViewStateComponent Component => ViewStateComponent.ScreenRecorder;

    public ScreenRecorderVideoSettings Video { get; init; }
    
    public ScreenRecorderAudioSettings Audio { get; init; }

    public string MimeType { get; init; }

    public int? VideoBitsPerSecond { get; init; }

    public int? AudioBitsPerSecond { get; init; }

    public int? ChunkInterval { get; init; }
    
    /// <summary>
    /// Audio stays disabled unless a caller sets this to false.
    /// </summary>
    public bool DisableAudio { get; init; } = true;

    /// <summary>
    /// Unlike the other members this has a public setter, so the list can be replaced after
    /// construction.
    /// </summary>
    public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;

    public bool? Hidden { get; init; }

    public string Width { get; init; }

    public string Height { get; init; }

    /// <summary>
    /// ExpectedEventTypes is left out of the comparison; strings compare ordinally, and each
    /// nullable value counts as equal when both sides are null.
    /// </summary>
    protected override bool Equals(
        ScreenRecorderState other) => string.Equals(MimeType, other.MimeType, StringComparison.Ordinal) &&
                                      VideoBitsPerSecond.Equals(other.VideoBitsPerSecond) &&
                                      AudioBitsPerSecond.Equals(other.AudioBitsPerSecond) &&
                                      ChunkInterval.Equals(other.ChunkInterval) &&
                                      Hidden.Equals(other.Hidden) &&
                                      DisableAudio.Equals(other.DisableAudio) &&
                                      object.Equals(Video, other.Video) &&
                                      object.Equals(Audio, other.Audio) &&
                                      string.Equals(Width, other.Width, StringComparison.Ordinal) &&
                                      string.Equals(Height, other.Height, StringComparison.Ordinal) &&
                                      base.Equals(other);
}
