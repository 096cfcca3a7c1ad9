/*
 * Asks the microphones module for permission. The base constructor supplies the RequestId, and
 * MicrophonesPermissionsResponse is the expected answer.
 */
namespace Cyriren.Presentation.Platform.Modules.Microphones;

internal class MicrophonesPermissionsRequest : BaseModuleRequest<MicrophonesPermissionsResponse>
{
    public override ModuleId ModuleId => ModuleId.Microphones;
    public override ModuleCommandType Type => ModuleCommandType.RequestPermissions;
}
