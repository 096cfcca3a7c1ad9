/*
 * Builds a ResumeRecording view-state command for the component with the given id, and it sets no
 * payload.
 */
using Cyriren.Presentation.Platform.ViewStates.Commands;


namespace Cyriren.Platform.ViewStates.Commands
{
    internal class ResumeRecordCommand : BaseComponentCommand
    {
        public ResumeRecordCommand(ViewId viewId)
        {
            ComponentId = viewId;
        }

        public override ViewStateCommandType Type => ViewStateCommandType.ResumeRecording;
    }
}
