namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes <see cref="ViewStateEventType.PhotoPreviewPaused"/> event data.
/// </summary>
internal class PhotoCameraPreviewPausedEventData : SessionEventData;
