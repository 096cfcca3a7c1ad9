using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes the audio recorder state.
/// </summary>
internal class AudioRecorderState : BaseViewState<AudioRecorderState>
{
    /// <summary>
    /// The defaults cover the recording lifecycle plus AudioChunk; the array is shared, so writing
    /// into its elements affects every recorder that keeps the default.
    /// </summary>
    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.RecordingStarted,
        ViewStateEventType.RecordingPaused,
        ViewStateEventType.RecordingResumed,
        ViewStateEventType.RecordingStopped,
        ViewStateEventType.RecordingError,
        ViewStateEventType.AudioChunk
    ];
    
    /// <inheritdoc/>
    public override ViewStateComponent Component => ViewStateComponent.AudioRecorder;

    /// <summary>
    /// Gets URL for the file upload.
    /// </summary>
    [JsonPropertyName("uploadUrl")]
    [JsonRequired]
    public required string UploadUrl { get; init; }
    
    /// <summary>
    /// Gets audio recording options.
    /// </summary>
    [JsonPropertyName("audioConstraints")]
    public AudioConstraints? AudioConstraints { get; init; }

    /// <summary>
    /// Gets the mime type of the content to be recorded.
    /// </summary>
    [JsonPropertyName("mimeType")]
    public string? MimeType { get; init; }
    
    /// <summary>
    /// Gets the chosen bitrate for the audio component of the media.
    /// </summary>
    [JsonPropertyName("audioBitsPerSecond")]
    public int? AudioBitsPerSecond { get; init; }
    
    /// <summary>
    /// Gets development option defined how to emit a AudioChunk Event.
    /// </summary>
    [JsonPropertyName("chunkInterval")]
    public int? ChunkInterval { get; init; }
    
    /// <summary>
    /// Gets development option defined the max size of one chunk.
    /// </summary>
    [JsonPropertyName("maxChunkSize")]
    public int? MaxChunkSize { get; init; }
       
    /// <summary>
    /// Gets a value indicating whether pause control is enabled.
    /// </summary>
    [JsonPropertyName("pauseEnabled")]
    public bool PauseEnabled { get; init; } = true;
    
    /// <summary>
    /// Gets a value indicating whether recording automatically starts when the element is loaded.
    /// </summary>
    [JsonPropertyName("autoStartRecording")]
    public bool AutoStartRecording { get; init; }
    
    /// <summary>
    /// Gets a value indicating whether audio recorder should be hidden.
    /// </summary>
    [JsonPropertyName("hidden")]
    public bool? Hidden { get; init; }
    
    /// <summary>
    /// Gets a value indicating whether audio recorder controls should be hidden.
    /// </summary>
    [JsonPropertyName("hiddenControls")]
    public bool? HiddenControls { get; init; }
    
    /// <summary>
    /// Gets expected event types.
    /// </summary>
    [JsonRequired]
    public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;

    /// <inheritdoc/>
    protected override bool Equals(AudioRecorderState other)
    {
        // AudioConstraints is a record, so it is compared by value and two separately built but
        // identical constraint sets count as equal.
        return string.Equals(UploadUrl, other.UploadUrl, StringComparison.Ordinal) &&
               string.Equals(MimeType, other.MimeType, StringComparison.Ordinal) &&
               AudioBitsPerSecond.Equals(other.AudioBitsPerSecond) &&
               ChunkInterval.Equals(other.ChunkInterval) &&
               MaxChunkSize.Equals(other.MaxChunkSize) &&
               PauseEnabled.Equals(other.PauseEnabled) &&
               AutoStartRecording.Equals(other.AutoStartRecording) &&
               Hidden.Equals(other.Hidden) &&
               HiddenControls.Equals(other.HiddenControls) &&
               Equals(AudioConstraints, other.AudioConstraints) &&
               base.Equals(other);
    }
}
