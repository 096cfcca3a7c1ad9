/*
 * Request with no extra payload asking the chunk upload module for its file list;
 * RefreshFilesAsync sends it.
 */
namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsRequestFilesRequest : BaseModuleRequest<ChunkUploadsResponsePayload>
{
    public override ModuleId ModuleId => ModuleId.ChunkUploads;
    public override ModuleCommandType Type => ModuleCommandType.RequestFiles;
}
