using System.Linq.Expressions;
using Cyriren.Platform.ViewStates;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

/// <summary>
/// Binds photo capture to commands for this view, and hands an uploaded photo's file id to the
/// camera.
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
        View.ViewStateEvent += OnViewStateEvent;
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
        View.ViewStateEvent -= OnViewStateEvent;
        Element.CapturePhotoDelegate = null;
        base.Finish();
    }

    /// <summary>
    /// The file id is the one the storage's upload route answered, a Guid.
    /// </summary>
    private void OnViewStateEvent(ViewStateEvent @event)
    {
        if (@event.Data is PhotoCameraPhotoUploadedEventData uploaded)
            Element.FirePhotoUploaded(Guid.Parse(uploaded.FileId));
    }

    private void SendCommand<T>(T command) where T : BaseViewStateCommand
    {
        _commandManager.SendCommand(command);
    }
}
