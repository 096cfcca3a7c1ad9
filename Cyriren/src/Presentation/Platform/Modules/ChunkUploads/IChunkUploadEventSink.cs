/*
 * Receives chunk-upload module output: a request's file list by request type, changes or removals
 * of single files, and errors.
 */
using System.Collections.Generic;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal interface IChunkUploadEventSink
{
	void HandleResponse(string requestType, IReadOnlyCollection<UploadingFile> files);
	void HandleFileChanged(UploadingFile file);
	void HandleFileRemoved(string fileId);
	void HandleError(ChunkUploadError error);
}
