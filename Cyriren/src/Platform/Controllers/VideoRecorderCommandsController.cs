/*
 * Maps the video recorder's record controls and camera switches to view-state commands for this
 * view. Start installs the delegates and Finish clears them. Turning the camera on or off starts
 * or stops the preview.
 */
using System.Linq.Expressions;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal class VideoRecorderCommandsController : BindingController<View, VideoRecorder>
{
    private readonly ICommandManager _commandManager;

    public VideoRecorderCommandsController(ICommandManager commandManager)
    {
        _commandManager = commandManager;
    }

    protected override void Start()
    {
        Element.StartRecordDelegate = () =>
        {
            // The start delegate also resumes. A paused recording gets Resume and an idle recorder
            // gets Start. An active recording that is not paused, or an error state, sends
            // nothing.
            if (Element.State.Recording && Element.State.Paused && !Element.State.Error)
            {
                SendCommand(new ResumeRecordCommand(View.Id));
            }
            else if (!Element.State.Recording && !Element.State.Error)
            {
                SendCommand(new StartRecordCommand(View.Id));
            }
        };
        // Stop and pause send their commands without checking State.
        Element.StopRecordDelegate = () => SendCommand(new StopRecordCommand(View.Id));
        Element.PauseRecordDelegate = () => SendCommand(new PauseRecordCommand(View.Id));
        Element.CameraOnDelegate = () => SendCommand(new StartPreviewCommand(View.Id));
        Element.CameraOffDelegate = () => SendCommand(new StopPreviewCommand(View.Id));
    }

    protected override void Finish()
    {
        Element.StartRecordDelegate = null;
        Element.StopRecordDelegate = null;
        Element.PauseRecordDelegate = null;
        Element.CameraOnDelegate = null;
        Element.CameraOffDelegate = null;

        base.Finish();
    }

    private void SendCommand<T>(T command) where T : BaseViewStateCommand
    {
        _commandManager.SendCommand(command);
    }
}
