/*
 * Connects the audio recorder's record, stop, pause and resume requests to view-state commands for
 * this view. Start installs the delegates and Finish clears them. Each call sends one command
 * through the injected command manager.
 */
using System.Linq.Expressions;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal class AudioRecorderCommandsController : BindingController<View, AudioRecorder>
{
    private readonly ICommandManager _commandManager;

    public AudioRecorderCommandsController(ICommandManager commandManager)
    {
        _commandManager = commandManager;
    }

    protected override void Start()
    {
        Element.StartRecordDelegate = () =>
        {
            // The start delegate also resumes. If the recorder is recording and paused, it sends
            // Resume. If it is not recording, it sends Start. If it is recording without a pause,
            // or the state shows an error, it sends nothing, so repeated presses during a
            // recording are ignored.
            if (Element.State.Recording && Element.State.Paused && !Element.State.Error)
            {
                SendCommand(new ResumeRecordCommand(View.Id));
            }
            else if (!Element.State.Recording && !Element.State.Error)
            {
                SendCommand(new StartRecordCommand(View.Id));
            }
        };
        Element.StopRecordDelegate = () => SendCommand(new StopRecordCommand(View.Id));
        Element.PauseRecordDelegate = () => SendCommand(new PauseRecordCommand(View.Id));
        // Unlike the start delegate, this one sends Resume without checking State.
        Element.ResumeRecordDelegate = () => SendCommand(new ResumeRecordCommand(View.Id));
    }

    protected override void Finish()
    {
        Element.StartRecordDelegate = null;
        Element.StopRecordDelegate = null;
        Element.PauseRecordDelegate = null;
        Element.ResumeRecordDelegate = null;

        base.Finish();
    }

    private void SendCommand<T>(T command) where T : BaseViewStateCommand
    {
        _commandManager.SendCommand(command);
    }
}
