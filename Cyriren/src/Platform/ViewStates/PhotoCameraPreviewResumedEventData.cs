namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes <see cref="ViewStateEventType.PhotoPreviewResumed"/> event data.
/// </summary>
internal class PhotoCameraPreviewResumedEventData : SessionEventData;
