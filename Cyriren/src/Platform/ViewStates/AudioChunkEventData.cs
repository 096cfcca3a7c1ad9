namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes <see cref="ViewStateEventType.AudioChunk"/> event data.
/// </summary>
internal class AudioChunkEventData : SessionEventData
{
    /// <summary>
    /// Gets a value representing the size in bytes of the Blob.
    /// </summary>
    public long Size { get; init; }
}
