namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes <see cref="ViewStateEventType.PhotoPreviewStopped"/> event data.
/// </summary>
internal class PhotoCameraPreviewStoppedEventData : SessionEventData;
