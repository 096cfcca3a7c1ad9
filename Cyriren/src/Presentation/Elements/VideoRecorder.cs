using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Records video from the client's camera. Commands go out through the delegates that the
/// commands controller sets while the recorder is bound to a view; unbound, the calls do nothing.
/// </summary>
public class VideoRecorder : Control, ICaption
{
    private string? _caption;
    private VideoRecordFormat _format = VideoRecordFormat.WebM(new Size(1280, 720));
    private VideoRecorderState _state = new();

    public VideoRecorder(string? caption)
    {
        _caption = caption;
    }

    public VideoRecorder() : this(null)
    {
    }

    public string? Caption
    {
        get => _caption;
        set => SetProperty(ref _caption, value);
    }

    public VideoRecordFormat Format
    {
        get => _format;
        set => SetProperty(ref _format, value);
    }

    public VideoRecorderState State
    {
        get => _state;
        private set => SetProperty(ref _state, value);
    }

    internal Action? StartRecordDelegate { get; set; }
    internal Action? StopRecordDelegate { get; set; }
    internal Action? PauseRecordDelegate { get; set; }
    internal Action? CameraOnDelegate { get; set; }
    internal Action? CameraOffDelegate { get; set; }

    public event EventHandler? RecordStarted;
    public event EventHandler? RecordPaused;
    public event EventHandler? RecordEnded;

    /// <summary>
    /// Starts a new record, or resumes a paused one.
    /// </summary>
    public void StartRecord() => StartRecordDelegate?.Invoke();

    public void StopRecord() => StopRecordDelegate?.Invoke();

    public void PauseRecord() => PauseRecordDelegate?.Invoke();

    public void CameraOn() => CameraOnDelegate?.Invoke();

    public void CameraOff() => CameraOffDelegate?.Invoke();

    /// <summary>
    /// Also reported on resume, so a start always leaves the recorder recording and not paused.
    /// </summary>
    internal void FireRecordStarted()
    {
        State = new VideoRecorderState { Recording = true };
        RecordStarted?.Invoke(this, EventArgs.Empty);
    }

    internal void FireRecordPaused()
    {
        State = new VideoRecorderState { Recording = true, Paused = true };
        RecordPaused?.Invoke(this, EventArgs.Empty);
    }

    internal void FireRecordEnded()
    {
        State = new VideoRecorderState();
        RecordEnded?.Invoke(this, EventArgs.Empty);
    }
}
