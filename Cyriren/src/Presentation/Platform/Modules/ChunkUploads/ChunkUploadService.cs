/*
 * Keeps the C# map of uploading files, keyed by Id, in step with the JS module and raises events
 * as files change. Outgoing requests go through the module manager: a refresh replaces the whole
 * map from the response, and each cancel raises UploadCancelled and drops entries only after its
 * request completes. The Handle methods apply incoming responses, file changes, removals and
 * errors to the same map. Initialized fires once, on the first refresh or handled response, and
 * Initializing then stays false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Cyriren.Platform;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

/// <summary>
/// Менеджер загрузки чанками со стороны С#.
/// </summary>
internal sealed class ChunkUploadService : IUploadManager, IChunkUploadEventSink
{
    private readonly IModuleManager _moduleManager;
    private readonly Dictionary<string, UploadingFile> _files = new();

    public bool Initializing { get; private set; } = true;

    public ChunkUploadService(IModuleManager moduleManager)
    {
        _moduleManager = moduleManager;
    }

    /// <summary>
    /// Copies the values on each read, so an obtained collection does not see later map changes.
    /// </summary>
    public UploadingFilesCollection Files => new UploadingFilesCollection(_files.Values.ToList());

    public event Action? Initialized;
    public event Action<UploadingFile>? StateChanged;
    public event Action<UploadingFile>? UploadCompleted;
    public event Action<UploadingFile>? UploadCancelled;
    public event Action<UploadingFile>? ErrorHandled;

    public async Task RefreshFilesAsync(CancellationToken cancellationToken = default)
    {
        var response = await _moduleManager.SendRequestAsync(
            new ChunkUploadsRequestFilesRequest(),
            cancellationToken);
        this.ReplaceFiles(response.Data.Files.ToModelList());
        this.MarkInitialized();
    }

    public async Task CancelUploadFileAsync(string fileId, CancellationToken cancellationToken = default)
    {
        await _moduleManager.SendRequestAsync(
            new ChunkUploadsDeleteFileRequest(fileId),
            cancellationToken);
        // If the request throws, nothing here runs; otherwise the event fires while the file is
        // still in the map, and an unknown id only sends the request.
        if (_files.TryGetValue(fileId, out var file))
        {
            this.UploadCancelled?.Invoke(file);
        }
        _files.Remove(fileId);
    }

    public async Task CancelUploadAllFilesAsync(CancellationToken cancellationToken = default)
    {
        await _moduleManager.SendRequestAsync(
            new ChunkUploadsClearAllFilesRequest(),
            cancellationToken);
        // Копируем список, чтобы обработчики могли модифицировать _files.
        foreach (var file in _files.Values.ToList())
        {
            this.UploadCancelled?.Invoke(file);
        }
        _files.Clear();
    }

    public void HandleResponse(string requestType, IReadOnlyCollection<UploadingFile>? files)
    {
        if (files is not null)
        {
            this.ReplaceFiles(files);
        }
        this.MarkInitialized();
    }

    public void HandleFileChanged(UploadingFile file)
    {
        // Inserts or overwrites by Id; StateChanged always fires, and a finished file that also
        // has an error raises UploadCompleted and then ErrorHandled.
        _files[file.Id] = file;
        this.StateChanged?.Invoke(file);
        if (file.IsFinished)
        {
            this.UploadCompleted?.Invoke(file);
        }
        if (file.LastError is not null)
        {
            this.ErrorHandled?.Invoke(file);
        }
    }

    public void HandleFileRemoved(string fileId)
    {
        // Unlike CancelUploadFileAsync, the entry is removed before the event fires; unknown ids
        // are ignored.
        if (!_files.Remove(fileId, out var file))
        {
            return;
        }
        this.UploadCancelled?.Invoke(file);
    }

    public void HandleError(ChunkUploadError error)
    {
        // Errors without a file id or with an unknown one are dropped; otherwise the stored record
        // is replaced by a copy whose LastError is the message, or the code when the message is
        // null.
        if (error.FileId is not null && _files.TryGetValue(error.FileId, out var file))
        {
            // UploadingFile — record, изменяем через with.
            var failed = file with { LastError = error.Message ?? error.Code };
            _files[failed.Id] = failed;
            this.ErrorHandled?.Invoke(failed);
        }
    }

    private void ReplaceFiles(IEnumerable<UploadingFile> files)
    {
        _files.Clear();
        foreach (var file in files)
        {
            _files[file.Id] = file;
        }
    }

    private void MarkInitialized()
    {
        // Makes Initialized fire at most once.
        if (!this.Initializing)
        {
            return;
        }
        this.Initializing = false;
        this.Initialized?.Invoke();
    }
}
