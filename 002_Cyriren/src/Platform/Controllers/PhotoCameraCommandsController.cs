using System.Linq.Expressions;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

/// <summary>
/// Binds photo capture to commands for this view.
/// </summary>
internal class PhotoCameraCommandsController : BindingController<View, PhotoCamera>
{
    private readonly ICommandManager _commandManager;

    public PhotoCameraCommandsController(ICommandManager commandManager)
    {
        _commandManager = commandManager;
    }

    protected override void Start()
    {
        Element.CapturePhotoDelegate = () =>
        {
            // The preview is paused before the upload is requested, so the upload is queued after
            // the freeze command.
            SendCommand(new PausePreviewCommand(View.Id));
            SendCommand(new UploadPhotoCommand(View.Id));
        };
    }

    protected override void Finish()
    {
        Element.CapturePhotoDelegate = null;
        base.Finish();
    }

    private void SendCommand<T>(T command) where T : BaseViewStateCommand
    {
        _commandManager.SendCommand(command);
    }
}
