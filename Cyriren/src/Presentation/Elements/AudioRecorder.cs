using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Records audio on the client. The record commands go out through the delegates that the
/// commands controller sets while the recorder is bound to a view; unbound, the calls do nothing.
/// </summary>
public class AudioRecorder : Control, IMediaUpload
{
    private VideoRecordFormat _format = VideoRecordFormat.WebM(new Size(1280, 720));
    private AudioRecorderState _state = new();
    private AudioRecord? _currentAudioRecord;
    private MediaUploadTransferAddress? _uploadAddress;

    public AudioRecorder()
    {
    }

    /// <summary>
    /// Only the audio part of the format is used by the recorder.
    /// </summary>
    public VideoRecordFormat Format
    {
        get => _format;
        set => SetProperty(ref _format, value);
    }

    public AudioRecorderState State
    {
        get => _state;
        internal set => SetProperty(ref _state, value);
    }

    /// <summary>
    /// The record being made or last made; null before the first start.
    /// </summary>
    public AudioRecord? CurrentAudioRecord
    {
        get => _currentAudioRecord;
        internal set => SetProperty(ref _currentAudioRecord, value);
    }

    /// <summary>
    /// Null until a storage is chosen.
    /// </summary>
    internal MediaUploadTransferAddress? UploadAddress
    {
        get => _uploadAddress;
        private set => SetProperty(ref _uploadAddress, value);
    }

    MediaUploadTransferAddress IMediaUpload.UploadAddress => UploadAddress;

    /// <summary>
    /// Records go to "{route}/upload", as attachments do with online storage.
    /// </summary>
    public void UseOnlineStorage(string route)
    {
        UploadAddress = new MediaUploadTransferAddress($"{route}/upload");
    }

    internal Action? StartRecordDelegate { get; set; }
    internal Action? StopRecordDelegate { get; set; }
    internal Action? PauseRecordDelegate { get; set; }
    internal Action? ResumeRecordDelegate { get; set; }

    public event EventHandler? RecordStarted;
    public event EventHandler? RecordStopped;
    public event EventHandler? RecordPaused;
    public event EventHandler? RecordResumed;
    public event EventHandler? ErrorHandled;

    /// <summary>
    /// Starts a new record, or resumes a paused one.
    /// </summary>
    public void StartRecord() => StartRecordDelegate?.Invoke();

    public void StopRecord() => StopRecordDelegate?.Invoke();

    public void PauseRecord() => PauseRecordDelegate?.Invoke();

    public void ResumeRecord() => ResumeRecordDelegate?.Invoke();

    internal void FireRecordStarted() => RecordStarted?.Invoke(this, EventArgs.Empty);

    internal void FireRecordStopped() => RecordStopped?.Invoke(this, EventArgs.Empty);

    internal void FireRecordPaused() => RecordPaused?.Invoke(this, EventArgs.Empty);

    internal void FireRecordResumed() => RecordResumed?.Invoke(this, EventArgs.Empty);

    internal void FireErrorHandled() => ErrorHandled?.Invoke(this, EventArgs.Empty);
}
