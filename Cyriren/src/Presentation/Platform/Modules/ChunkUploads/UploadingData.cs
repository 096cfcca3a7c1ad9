/*
 * Positional record of one upload's state: status, timestamps held as long values, chunk counters,
 * progress, target URL, last error and a metadata map.
 */
using System.Collections.Generic;
using System.Text.Json.Serialization;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed record UploadingData(
    string Id,
    UploadingFileStatus Status,
    long CreatedAt,
    long UpdatedAt,
    long? SealedAt,
    long? CompletedAt,
    int ChunkCount,
    int UploadedChunkCount,
    int PendingChunkCount,
    double Progress,
    string? TargetUrl,
    string? LastError,
    IReadOnlyDictionary<string, object> Meta);
