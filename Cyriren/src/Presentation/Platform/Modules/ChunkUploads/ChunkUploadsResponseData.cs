/*
 * Files part of an upload reply, starting as an empty array rather than null.
 */
namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsResponseData
{
    public ChunkUploadFileInfo[] Files { get; init; } = [];
}
