using System.Collections.Generic;
using System.Linq;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

/// <summary>
/// Status of a chunked upload. The times are Unix milliseconds, UTC.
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
    /// Maps the status onto UploadingFile. Only Completed sets IsSentToServer, and only Pending or
    /// Sending set IsQueuedForSend.
    /// </summary>
    public UploadingFile ToModel()
    {
        var isCompleted = Status == ChunkUploadFileStatus.Completed;
        var isSendingOrPending = this.Status is ChunkUploadFileStatus.Pending or ChunkUploadFileStatus.Sending;
        return new UploadingFile(
            Id: this.Id,
            IsQueuedForSend: isSendingOrPending,
            IsLocallyVerified: this.PendingChunkCount > 0 && !isCompleted,
            IsUploadingLocalResource: false,
            IsSentToServer: isCompleted,
            CreatedAt : FromUnixMilliseconds(this.CreatedAt),
            UpdatedAt : FromUnixMilliseconds(this.UpdatedAt),
            SealedAt  : this.SealedAt.HasValue ? FromUnixMilliseconds(this.SealedAt.Value)  : null,
            CompletedAt: this.CompletedAt.HasValue ? FromUnixMilliseconds(this.CompletedAt.Value) : null,
            LastTryAt : null,
            ChunkCount: this.ChunkCount,
            UploadedChunkCount: this.UploadedChunkCount,
            PendingChunkCount: this.PendingChunkCount,
            Progress: this.Progress,
            TargetUrl: this.TargetUrl,
            LastError: this.LastError
        );
    }

    /// <summary>
    /// Unix milliseconds to a UTC DateTime, for example 0 gives 1970-01-01 00:00 UTC. Values
    /// outside the DateTimeOffset range throw.
    /// </summary>
    private static DateTime FromUnixMilliseconds(long value)
        => DateTimeOffset.FromUnixTimeMilliseconds(value).UtcDateTime;
}

internal static class ChunkUploadFileInfoExtensions
{
    public static List<UploadingFile> ToModelList(this IReadOnlyCollection<ChunkUploadFileInfo> files)
        => files.Select(file => file.ToModel()).ToList();
}
