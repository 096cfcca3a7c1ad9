/*
 * Event payload naming, by required id, the removed upload file.
 */
namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsFileRemovedPayload
{
    public required string FileId { get; init; }
}
