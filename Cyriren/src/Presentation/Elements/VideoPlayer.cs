using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Plays a video on the client. Play, stop, pause and seek go out through the delegates that the
/// commands controller sets while the player is bound to a view; unbound, the calls do nothing.
/// The sizes and times below are reported back by the client.
/// </summary>
public class VideoPlayer : Control, ICaption
{
    private string? _caption;
    private VideoSource? _source;
    private VideoPlayerWidth _width;
    private int _videoWidth;
    private int _videoHeight;
    private TimeSpan _duration;
    private TimeSpan _currentTime;
    private TimeSpan? _totalDuration;
    private TimeSpan _playedDuration;

    public VideoPlayer(string? caption)
    {
        _caption = caption;
    }

    public VideoPlayer() : this(null)
    {
    }

    public string? Caption
    {
        get => _caption;
        set => SetProperty(ref _caption, value);
    }

    public VideoSource? Source
    {
        get => _source;
        set => SetProperty(ref _source, value);
    }

    public VideoPlayerWidth Width
    {
        get => _width;
        set => SetProperty(ref _width, value);
    }

    /// <summary>
    /// The video's own frame size in pixels, known once its metadata has loaded; zero before.
    /// </summary>
    public int VideoWidth
    {
        get => _videoWidth;
        internal set => SetProperty(ref _videoWidth, value);
    }

    public int VideoHeight
    {
        get => _videoHeight;
        internal set => SetProperty(ref _videoHeight, value);
    }

    public TimeSpan Duration
    {
        get => _duration;
        internal set => SetProperty(ref _duration, value);
    }

    public TimeSpan CurrentTime
    {
        get => _currentTime;
        internal set => SetProperty(ref _currentTime, value);
    }

    /// <summary>
    /// Null while the client does not know the length.
    /// </summary>
    public TimeSpan? TotalDuration
    {
        get => _totalDuration;
        internal set => SetProperty(ref _totalDuration, value);
    }

    public TimeSpan PlayedDuration
    {
        get => _playedDuration;
        internal set => SetProperty(ref _playedDuration, value);
    }

    internal Action? StartPlayDelegate { get; set; }
    internal Action? StopPlayDelegate { get; set; }
    internal Action? PausePlayDelegate { get; set; }
    internal Action<TimeSpan>? SeekDelegate { get; set; }

    public event EventHandler? PlayStarted;
    public event EventHandler? PlayPaused;
    public event EventHandler? PlayEnded;

    public void StartPlay() => StartPlayDelegate?.Invoke();

    public void StopPlay() => StopPlayDelegate?.Invoke();

    public void PausePlay() => PausePlayDelegate?.Invoke();

    /// <summary>
    /// Moves playback to the given offset from the start.
    /// </summary>
    public void Seek(TimeSpan offset) => SeekDelegate?.Invoke(offset);

    internal void FirePlayStarted() => PlayStarted?.Invoke(this, EventArgs.Empty);

    internal void FirePlayPaused() => PlayPaused?.Invoke(this, EventArgs.Empty);

    internal void FirePlayEnded() => PlayEnded?.Invoke(this, EventArgs.Empty);
}
