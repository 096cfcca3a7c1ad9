/*
 * Command asking the navigation module to open a URL with a UrlOpenTarget. The payload type is
 * private, so code outside this class reaches Url and Target only through the object-typed
 * Payload.
 */
using Cyriren.Platform.ViewStates.Commands;

namespace Cyriren.Presentation.Platform.Modules.Navigation;

internal class NavigationModuleOpenUrlCommand : BaseModuleCommand
{
    public override ModuleId ModuleId => ModuleId.Navigation;
    public override ModuleCommandType Type => ModuleCommandType.Open;

    public NavigationModuleOpenUrlCommand(string url, UrlOpenTarget target)
    {
        Payload = new CommandPayload { Url = url, Target = target };
    }

    private class CommandPayload
    {
        public required string Url { get; init; }
        public UrlOpenTarget Target { get; init; }
    }
}
