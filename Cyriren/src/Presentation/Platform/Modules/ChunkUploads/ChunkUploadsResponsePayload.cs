/*
 * Successful chunk upload reply with required request id and type; Data starts empty, so
 * Data.Files is an empty array unless filled.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsResponsePayload : IModuleRequestResponse
{
    public required string RequestId { get; init; }
    public required string RequestType { get; init; }
    public ChunkUploadsResponseData Data { get; init; } = new();
}
