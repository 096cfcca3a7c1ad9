namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes <see cref="ViewStateEventType.RecordingError"/> event data.
/// </summary>
internal class RecordingErrorEventData : SessionEventData
{
    /// <summary>
    /// Gets error message.
    /// </summary>
    public required string Message { get; init; }
}
