using Cyriren.Presentation.Platform.ViewStates.Commands;

namespace Cyriren.Platform.ViewStates.Commands
{
    /// <summary>
    /// Describes a <see cref="ViewStateCommandType.CapturePhoto"/> command.
    /// </summary>
    internal class CapturePhotoCommand : BaseComponentCommand
    {
        /// <summary>
        /// Constructs a <see cref="CapturePhotoCommand"/> command object.
        /// </summary>
        /// <param name="viewId">The view to take a photo.</param>
        public CapturePhotoCommand(ViewId viewId)
        {
            // The view id is stored as ComponentId, which BaseComponentCommand holds, so the
            // command is addressed to that view.
            ComponentId = viewId;
        }

        /// <inheritdoc/>
        public override ViewStateCommandType Type => ViewStateCommandType.CapturePhoto;
    }

}
