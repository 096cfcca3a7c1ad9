/*
 * Builds an UploadPhoto view-state command for the component with the given id, and it sets no
 * payload.
 */
using Cyriren.Presentation.Platform.ViewStates.Commands;

namespace Cyriren.Platform.ViewStates.Commands
{
    internal class UploadPhotoCommand : BaseComponentCommand
    {
        public UploadPhotoCommand(ViewId viewId)
        {
            ComponentId = viewId;
        }

        public override ViewStateCommandType Type => ViewStateCommandType.UploadPhoto;
    }
}
