/*
 * Chunk upload module request failure that also carries the related file id, which may be null.
 */
using System.Diagnostics.CodeAnalysis;
using Cyriren.Platform;

namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

[ExcludeFromCodeCoverage]
internal sealed class ChunkUploadRequestException : ModuleRequestException
{
    public string? FileId { get; }

    public ChunkUploadRequestException(string code, string message, string? fileId)
        : base(code, message)
    {
        this.FileId = fileId;
    }
}
