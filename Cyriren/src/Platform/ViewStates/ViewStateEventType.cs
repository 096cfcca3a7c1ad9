using System.Text.Json.Serialization;

namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Names go on the wire: the client sends them as the event type.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
enum ViewStateEventType
{
	Click,
	ActionClick,
	Change,
	Focus,
	Blur,
	KeyDown,
	MouseEnter,
	MouseLeave,
	ReachBottom,
	AnimationComplete,
	InputValueChanged,
	FileClick,
	FileUploaded,
	FileUploadFailed,
	AllFilesUploaded,
	FileRemoved,
	Play,
	Pause,
	Ended,
	TimeUpdate,
	LoadedMetadata,
	Error,
	RecordingStarted,
	RecordingPaused,
	RecordingResumed,
	RecordingStopped,
	RecordingError,
	StreamReady,
	StreamError,
	VideoChunk,
	AudioChunk,
	PhotoPreviewStarted,
	PhotoPreviewPaused,
	PhotoPreviewResumed,
	PhotoPreviewStopped,
	PhotoUploaded
}
