namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes <see cref="ViewStateEventType.RecordingPaused"/> event data.
/// </summary>
internal class RecordingPausedEventData : SessionEventData;
