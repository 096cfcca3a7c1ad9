/*
 * Builds a Play view-state command for the component with the given id, and it sets no payload.
 */
using Cyriren.Presentation.Platform.ViewStates.Commands;

#pragma warning disable CS8669

namespace Cyriren.Platform.ViewStates.Commands
{
    internal class StartPlayMediaCommand : BaseComponentCommand
    {
        public StartPlayMediaCommand(ViewId viewId)
        {
            ComponentId = viewId;
        }

        public override ViewStateCommandType Type => ViewStateCommandType.Play;
    }
}
