/*
 * Turns the audio player's start, stop and pause requests into view-state commands addressed by
 * this view's id. Start installs one delegate per action on the element and Finish clears them, so
 * the element holds no delegates from this controller after Finish. Each delegate builds a fresh
 * command and passes it to the injected command manager.
 */
using System.Linq.Expressions;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal class AudioPlayerCommandsController : BindingController<View, AudioPlayer>
{
    private readonly ICommandManager _commandManager;

    public AudioPlayerCommandsController(ICommandManager commandManager)
    {
        _commandManager = commandManager;
    }

    protected override void Start()
    {
        Element.StartPlayDelegate = () => SendCommand(new StartPlayMediaCommand(View.Id));
        Element.StopPlayDelegate = () => SendCommand(new StopPlayMediaCommand(View.Id));
        Element.PausePlayDelegate = () => SendCommand(new PausePlayMediaCommand(View.Id));
    }

    protected override void Finish()
    {
        Element.StartPlayDelegate = null;
        Element.StopPlayDelegate = null;
        Element.PausePlayDelegate = null;

        base.Finish();
    }

    private void SendCommand<T>(T command) where T : BaseViewStateCommand
    {
        _commandManager.SendCommand(command);
    }
}
