/*
 * Builds a StartPreview view-state command for the component with the given id, and it sets no
 * payload.
 */
using Cyriren.Presentation.Platform.ViewStates.Commands;

namespace Cyriren.Platform.ViewStates.Commands
{
    internal class StartPreviewCommand : BaseComponentCommand
    {
        public StartPreviewCommand(ViewId viewId)
        {
            ComponentId = viewId;
        }

        public override ViewStateCommandType Type => ViewStateCommandType.StartPreview;
    }
}
