/*
 * Request with no extra payload asking the chunk upload module to clear all files, answered with a
 * ChunkUploadsResponsePayload.
 */
namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsClearAllFilesRequest : BaseModuleRequest<ChunkUploadsResponsePayload>
{
    public override ModuleId ModuleId => ModuleId.ChunkUploads;
    public override ModuleCommandType Type => ModuleCommandType.ClearAllFiles;
}
