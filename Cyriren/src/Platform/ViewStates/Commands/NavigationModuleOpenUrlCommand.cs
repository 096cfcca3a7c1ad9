namespace Cyriren.Platform.ViewStates.Commands;

class NavigationModuleOpenUrlCommand : BaseModuleCommand {
    public override ViewStateModule ModuleId => ViewStateModule.Navigation;

    public override Presentation.Platform.ViewStates.Commands.ViewStateCommandType Type => Presentation.Platform.ViewStates.Commands.ViewStateCommandType.Open;
    
    /// <summary>
    /// The client module opens the url in the given target; the url is passed on unchanged.
    /// </summary>
    public NavigationModuleOpenUrlCommand(string url, UrlOpenTarget target) {
        Payload = new CommandPayload {
            Url    = url,
            Target = target
        };
    }
    
    class CommandPayload {
        public string        Url    { get; init; }
        public UrlOpenTarget Target { get; init; }
    }
}
