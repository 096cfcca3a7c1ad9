namespace Cyriren.Platform.ViewStates.Commands;

class ChangePopoverOpenStateCommand : BaseComponentCommand {
    /// <summary>
    /// The payload carries only the open flag for the popover identified by the view id.
    /// </summary>
    public ChangePopoverOpenStateCommand(ViewId viewId, bool open) {
        ComponentId = viewId;
        Payload     = new CommandPayload {
            Open = open
        };
    }

    public override Presentation.Platform.ViewStates.Commands.ViewStateCommandType Type => Presentation.Platform.ViewStates.Commands.ViewStateCommandType.ChangeOpenState;
    
    class CommandPayload {
        public bool Open { get; init; }
    }
}
