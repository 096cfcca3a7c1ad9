/*
 * Recording-start event data: a required MIME type, the chunk interval in milliseconds and a
 * maximum chunk size in bytes.
 */
namespace Cyriren.Platform.ViewStates;

internal class RecordingStartedEventData : SessionEventData
{
    public required string MimeType { get; init; }
    
    public double ChunkIntervalMs { get; init; }
    
    public int MaxChunkSizeBytes { get; init; }
}
