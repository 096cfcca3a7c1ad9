/*
 * Error event data for a video recorder preview holding a required message; unlike the session
 * events it has no session id.
 */
namespace Cyriren.Platform.ViewStates;

internal class VideoRecorderPreviewErrorEventData
{
    public required string Message { get; init; }
}
