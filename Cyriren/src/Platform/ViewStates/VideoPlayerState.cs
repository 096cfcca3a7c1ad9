/*
 * Describes a video player view: a required source, an optional poster, playback flags, preload
 * mode, size strings, object fit and the event types the view expects. Equality covers the display
 * and playback settings and the base state but not ExpectedEventTypes, so changing only the
 * expected events does not make two states differ.
 */
namespace Cyriren.Platform.ViewStates;

internal class VideoPlayerState : BaseViewState<VideoPlayerState>
{
    /// <summary>
    /// Shared by every instance that keeps the default; it covers play, pause, end, time, metadata
    /// and error events.
    /// </summary>
    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.Play,
        ViewStateEventType.Pause,
        ViewStateEventType.Ended,
        ViewStateEventType.TimeUpdate,
        ViewStateEventType.LoadedMetadata,
        ViewStateEventType.Error
    ];

    public override ViewStateComponent Component => ViewStateComponent.VideoPlayer;

    /// <summary>
    /// Required, so every object initializer must set it.
    /// </summary>
    public required string Src { get; init; }

    public string Poster { get; init; }

    /// <summary>
    /// Defaults to true, while Autoplay, Loop, Muted and PlaysInline default to false.
    /// </summary>
    public bool Controls { get; init; } = true;

    public bool Autoplay { get; init; }

    public bool Loop { get; init; }

    public bool Muted { get; init; }

    public bool PlaysInline { get; init; }

    public MediaPlayerPreload Preload { get; init; }

    public string Width { get; init; }

    public string Height { get; init; }

    public ObjectFit ObjectFit { get; init; } = ObjectFit.None;
    
    /// <summary>
    /// Init-only here, unlike the settable list on the screen recorder state.
    /// </summary>
    public ViewStateEventType[] ExpectedEventTypes { get; init; } = _defaultExpectedEventTypes;

    /// <summary>
    /// Src, Poster, Width and Height compare ordinally, so a change in letter case alone counts as
    /// a difference.
    /// </summary>
    protected override bool Equals(VideoPlayerState other) =>
        string.Equals(Src, other.Src, StringComparison.Ordinal) &&
        string.Equals(Poster, other.Poster, StringComparison.Ordinal) &&
        Controls.Equals(other.Controls) &&
        Autoplay.Equals(other.Autoplay) &&
        Loop.Equals(other.Loop) &&
        Muted.Equals(other.Muted) &&
        PlaysInline.Equals(other.PlaysInline) &&
        Preload.Equals(other.Preload) &&
        string.Equals(Width, other.Width, StringComparison.Ordinal) &&
        string.Equals(Height, other.Height, StringComparison.Ordinal) &&
        ObjectFit.Equals(other.ObjectFit) &&
        base.Equals(other);
}
