namespace Cyriren.Presentation.Platform.ViewStates.Commands;

/// <summary>
/// Names go on the wire as the command type.
/// </summary>
[JsonConverter(typeof(JsonStringEnumConverter))]
enum ViewStateCommandType
{
	Focus,
	ChangeExpandedState,
	ChangeOpenState,
	Open,
	Play,
	Pause,
	Stop,
	Seek,
	StartRecording,
	PauseRecording,
	ResumeRecording,
	StopRecording,
	StartPreview,
	PausePreview,
	ResumePreview,
	StopPreview,
	CapturePhoto,
	UploadPhoto
}
