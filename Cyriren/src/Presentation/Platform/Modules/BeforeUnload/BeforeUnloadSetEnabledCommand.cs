/*
 * Module command that switches the BeforeUnload module on or off, carrying the flag in a private
 * payload object assigned to the base Payload.
 */
using Cyriren.Presentation.Platform.Modules;

namespace Cyriren.Presentation.Platform.Modules.BeforeUnload;

internal sealed class BeforeUnloadSetEnabledCommand : BaseModuleCommand
{
    public override ModuleId ModuleId => ModuleId.BeforeUnload;
    public override ModuleCommandType Type => ModuleCommandType.SetEnabled;

    public BeforeUnloadSetEnabledCommand(bool enabled) =>
        this.Payload = new CommandPayload
        {
            Enabled = enabled
        };

    private sealed class CommandPayload
    {
        public bool Enabled { get; init; }
    }
}
