/*
 * Extends recording session event data with an error message string.
 */
namespace Cyriren.Platform.ViewStates
{
    internal class VideoRecordingErrorEventData : RecordingSessionEventData
    {
        /// <summary>
        /// Every object initializer must set this, and it cannot change afterward.
        /// </summary>
        public required string Message { get; init; }
    }
}
