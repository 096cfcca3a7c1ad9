namespace Cyriren.Platform.ViewStates.Commands;

class ChangeExpandedStateCommand : BaseComponentCommand {
    /// <summary>
    /// The payload carries only the expanded flag; the component id identifies the target.
    /// </summary>
    public ChangeExpandedStateCommand(ViewId viewId, bool expanded) {
        ComponentId = viewId;
        Payload     = new CommandPayload {
            Expanded = expanded
        };
    }

    public override Presentation.Platform.ViewStates.Commands.ViewStateCommandType Type => Presentation.Platform.ViewStates.Commands.ViewStateCommandType.ChangeExpandedState;
    
    class CommandPayload {
        public bool Expanded { get; init; }
    }
}
