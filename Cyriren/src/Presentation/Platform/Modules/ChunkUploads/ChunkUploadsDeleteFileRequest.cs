/*
 * Request asking the chunk upload module to delete one file by id.
 */
namespace Cyriren.Presentation.Platform.Modules.ChunkUploads;

internal sealed class ChunkUploadsDeleteFileRequest : BaseModuleRequest<ChunkUploadsResponsePayload>
{
    public override ModuleId ModuleId => ModuleId.ChunkUploads;
    public override ModuleCommandType Type => ModuleCommandType.DeleteFile;

    public ChunkUploadsDeleteFileRequest(string fileId)
    {
        // Keeps the RequestId from the payload the base class created and swaps in a subclass that
        // adds FileId; the cast throws if that payload is not a CommandPayload.
        var p = (CommandPayload)Payload;
        this.Payload = new DeleteFileCommandPayload
        {
            RequestId = p.RequestId,
            FileId = fileId
        };
    }

    private sealed class DeleteFileCommandPayload : CommandPayload
    {
        public required string FileId { get; init; }
    }
}
