/*
 * Builds a Focus view-state command aimed at the component whose id is passed to the constructor.
 */
using Cyriren.Presentation.Platform.ViewStates.Commands;

namespace Cyriren.Platform.ViewStates.Commands
{
    internal class FocusCommand : BaseComponentCommand
    {
        public FocusCommand(ViewId viewId)
        {
            ComponentId = viewId;
        }

        public override ViewStateCommandType Type => ViewStateCommandType.Focus;
    }
}
