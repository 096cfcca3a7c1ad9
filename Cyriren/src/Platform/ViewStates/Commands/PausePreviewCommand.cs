/*
 * Builds a PausePreview view-state command for the component with the given id, and it sets no
 * payload.
 */
using Cyriren.Presentation.Platform.ViewStates.Commands;

namespace Cyriren.Platform.ViewStates.Commands
{
    internal class PausePreviewCommand : BaseComponentCommand
    {
        public PausePreviewCommand(ViewId viewId)
        {
            ComponentId = viewId;
        }

        public override ViewStateCommandType Type => ViewStateCommandType.PausePreview;
    }
}
