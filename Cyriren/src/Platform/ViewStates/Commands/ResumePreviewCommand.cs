/*
 * Builds a ResumePreview view-state command for the component with the given id, and it sets no
 * payload.
 */
using Cyriren.Presentation.Platform.ViewStates.Commands;


namespace Cyriren.Platform.ViewStates.Commands
{
    internal class ResumePreviewCommand : BaseComponentCommand
    {
        public ResumePreviewCommand(ViewId viewId)
        {
            ComponentId = viewId;
        }

        public override ViewStateCommandType Type => ViewStateCommandType.ResumePreview;
    }
}
