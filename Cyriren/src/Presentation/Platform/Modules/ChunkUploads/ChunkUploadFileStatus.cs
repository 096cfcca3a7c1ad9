/*
 * Internal file states of the chunk-upload module: open, sealed, completed or error.
 */
namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal enum ChunkUploadFileStatus
{
	Open,
	Sealed,
	Completed,
	Error
}
