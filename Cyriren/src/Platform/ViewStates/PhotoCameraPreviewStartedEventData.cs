namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes <see cref="ViewStateEventType.PhotoPreviewStarted"/> event data.
/// </summary>
internal class PhotoCameraPreviewStartedEventData : SessionEventData;
