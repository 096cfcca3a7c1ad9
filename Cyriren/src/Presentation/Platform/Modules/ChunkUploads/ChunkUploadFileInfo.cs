/*
 * Holds the state of a chunked file upload as reported by the upload module and maps it to the
 * UploadingFile model. During mapping, Unix-millisecond timestamps become UTC DateTime values;
 * ToModelList applies the same mapping to every item of a collection.
 */
using System.Collections.Generic;
using System.Linq;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

/// <summary>
/// Meta is carried here but is not passed into UploadingFile.
/// </summary>
internal sealed record ChunkUploadFileInfo(
    string Id,
    ChunkUploadFileStatus Status,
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
    object? Meta
)
{
    /// <summary>
    /// Maps the status onto UploadingFile. Only Completed sets IsFinished, and only Open or Sealed
    /// set IsUploading; the module reports no cancelled state, a removed file simply goes away.
    /// </summary>
    public UploadingFile ToModel()
    {
        var isCompleted = Status == ChunkUploadFileStatus.Completed;
        var isOpenOrSealed = this.Status is ChunkUploadFileStatus.Open or ChunkUploadFileStatus.Sealed;
        // IsSealed comes from SealedAt rather than Status, so any status that has a sealing time
        // reports sealed, Completed included. Optional times stay null in the model when they are
        // absent.
        return new UploadingFile(
            Id: this.Id,
            IsSealed: this.SealedAt.HasValue,
            IsUploading: isOpenOrSealed,
            IsCancelled: false,
            IsFinished: isCompleted,
            UtcCreatedAt : FromUnixMilliseconds(this.CreatedAt),
            UtcUpdatedAt : FromUnixMilliseconds(this.UpdatedAt),
            UtcSealedAt  : this.SealedAt.HasValue ? FromUnixMilliseconds(this.SealedAt.Value)  : null,
            UtcFinishedAt: this.CompletedAt.HasValue ? FromUnixMilliseconds(this.CompletedAt.Value) : null,
            UtcCancelledAt : null,
            TotalChunkCount: this.ChunkCount,
            UploadedChunkCount: this.UploadedChunkCount,
            PendingChunkCount: this.PendingChunkCount,
            Progress: this.Progress,
            TargetUrl: this.TargetUrl,
            LastError: this.LastError
        );
    }

    /// <summary>
    /// For example, 1500 becomes 1.5 seconds past the Unix epoch in UTC. Values outside
    /// DateTimeOffset's range throw ArgumentOutOfRangeException.
    /// </summary>
    private static DateTime FromUnixMilliseconds(long value)
        => DateTimeOffset.FromUnixTimeMilliseconds(value).UtcDateTime;
}

internal static class ChunkUploadFileInfoExtensions
{
    /// <summary>
    /// Keeps the collection's order; an empty collection gives an empty list.
    /// </summary>
    public static List<UploadingFile> ToModelList(this IReadOnlyCollection<ChunkUploadFileInfo> files)
        => files.Select(file => file.ToModel()).ToList();
}
