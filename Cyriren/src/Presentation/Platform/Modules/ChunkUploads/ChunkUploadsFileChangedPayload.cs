/*
 * Event payload carrying the required info of one changed upload file.
 */
namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsFileChangedPayload
{
    public required ChunkUploadFileInfo File { get; init; }
}
