namespace Cyriren.Presentation.Elements;

/// <summary>
/// Plays audio on the client. Play, stop and pause go out through the delegates that the commands
/// controller sets while the player is bound to a view; unbound, the calls do nothing.
/// </summary>
public class AudioPlayer : Control
{
    private ImageSource? _audioSource;
    private bool _hiddenControls;
    private bool _autoplay;
    private bool _loopPlay;
    private TimeSpan? _totalDuration;
    private TimeSpan _playedDuration;

    public AudioPlayer()
    {
    }

    public ImageSource? AudioSource
    {
        get => _audioSource;
        set => SetProperty(ref _audioSource, value);
    }

    public bool HiddenControls
    {
        get => _hiddenControls;
        set => SetProperty(ref _hiddenControls, value);
    }

    public bool Autoplay
    {
        get => _autoplay;
        set => SetProperty(ref _autoplay, value);
    }

    public bool LoopPlay
    {
        get => _loopPlay;
        set => SetProperty(ref _loopPlay, value);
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

    public event EventHandler? PlayStarted;
    public event EventHandler? PlayPaused;
    public event EventHandler? PlayEnded;

    public void StartPlay() => StartPlayDelegate?.Invoke();

    public void StopPlay() => StopPlayDelegate?.Invoke();

    public void PausePlay() => PausePlayDelegate?.Invoke();

    internal void FirePlayStarted() => PlayStarted?.Invoke(this, EventArgs.Empty);

    internal void FirePlayPaused() => PlayPaused?.Invoke(this, EventArgs.Empty);

    internal void FirePlayEnded() => PlayEnded?.Invoke(this, EventArgs.Empty);
}
