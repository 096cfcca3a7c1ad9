/*
 * Error part of an upload error reply; Code stays "Unknown" unless set.
 */
namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsErrorData
{
    public string? Message { get; init; }

    public string Code { get; init; } = "Unknown";
}
