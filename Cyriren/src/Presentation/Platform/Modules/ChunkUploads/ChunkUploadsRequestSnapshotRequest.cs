/*
 * Request with no extra payload asking the chunk upload module for a snapshot, answered like the
 * file list.
 */
namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsRequestSnapshotRequest : BaseModuleRequest<ChunkUploadsResponsePayload>
{
    public override ModuleId ModuleId => ModuleId.ChunkUploads;
    public override ModuleCommandType Type => ModuleCommandType.RequestSnapshot;
}
