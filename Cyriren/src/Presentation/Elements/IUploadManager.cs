/*
 * Contract for tracking chunked uploads: Files holds the uploading files, Initializing and
 * Initialized cover the startup phase, and per-file events report state changes, completion,
 * cancellation and handled errors. Refreshing and cancelling one or all files are async and take a
 * cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Manages files uploaded in chunks by the client.
/// </summary>
public interface IUploadManager
{
    bool Initializing { get; }

    UploadingFilesCollection Files { get; }

    Task RefreshFilesAsync(CancellationToken cancellationToken = default);

    Task CancelUploadFileAsync(string fileId, CancellationToken cancellationToken = default);

    Task CancelUploadAllFilesAsync(CancellationToken cancellationToken = default);

    event Action Initialized;

    event Action<UploadingFile> StateChanged;

    event Action<UploadingFile> UploadCompleted;

    event Action<UploadingFile> UploadCancelled;

    event Action<UploadingFile> ErrorHandled;
}
