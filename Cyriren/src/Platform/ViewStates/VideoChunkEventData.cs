/*
 * Event data for one recorded video chunk: its size plus the session id.
 */
namespace Cyriren.Platform.ViewStates;

internal class VideoChunkEventData : SessionEventData
{
    public int Size { get; init; }
}
