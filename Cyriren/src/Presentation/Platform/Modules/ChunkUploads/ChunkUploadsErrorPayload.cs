/*
 * Error reply from the chunk upload module; ErrorCode and ErrorMessage read through to the nested
 * Error, which starts as a fresh instance, while the request fields start empty.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsErrorPayload : IModuleRequestResponse
{
    public string RequestId { get; init; } = string.Empty;
    public string RequestType { get; init; } = string.Empty;
    public string? FileId { get; init; }
    public ChunkUploadsErrorData Error { get; init; } = new();

    [ExcludeFromCodeCoverage]
    public string ErrorCode => Error.Code;

    [ExcludeFromCodeCoverage]
    public string? ErrorMessage => Error.Message;
}
