/*
 * Asks the microphones module to list its devices; MicrophonesResponse is the expected answer.
 */
namespace Cyriren.Presentation.Platform.Modules.Microphones;

internal sealed class MicrophonesRequest : BaseModuleRequest<MicrophonesResponse>
{
    public override ModuleId ModuleId => ModuleId.Microphones;
    public override ModuleCommandType Type => ModuleCommandType.RequestDevices;
}
