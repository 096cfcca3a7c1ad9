/*
 * Immutable snapshot of one upload's state: lifecycle flags, UTC timestamps, chunk counters,
 * progress, target URL and last error. Being a record, it is compared by value.
 */
namespace Cyriren.Presentation.Elements;

public sealed record UploadingFile(
    string Id,
    bool IsSealed,
    bool IsUploading,
    bool IsCancelled,
    bool IsFinished,
    DateTime UtcCreatedAt,
    DateTime UtcUpdatedAt,
    DateTime? UtcSealedAt,
    DateTime? UtcFinishedAt,
    DateTime? UtcCancelledAt,
    int TotalChunkCount,
    int UploadedChunkCount,
    int PendingChunkCount,
    double Progress,
    string TargetUrl,
    string LastError
);
