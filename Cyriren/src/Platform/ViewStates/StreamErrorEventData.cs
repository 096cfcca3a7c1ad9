/*
 * Stream error event data: a required message plus the session id.
 */
namespace Cyriren.Platform.ViewStates;

internal class StreamErrorEventData : SessionEventData
{
    public required string Message { get; init; }
}
