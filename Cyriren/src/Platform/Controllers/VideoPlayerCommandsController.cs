/*
 * Connects a video player element's playback controls to view-state commands addressed by the
 * bound view's id. Start gives the element delegates that build a command on each call and pass it
 * to the command manager. Finish sets them back to null before the base finish runs.
 */
using System.Linq.Expressions;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

/// <summary>
/// Binds play, stop, pause and seek delegates to media commands for this view.
/// </summary>
internal class VideoPlayerCommandsController : BindingController<View, VideoPlayer>
{
    private readonly ICommandManager _commandManager;

    public VideoPlayerCommandsController(ICommandManager commandManager)
    {
        _commandManager = commandManager;
    }

    protected override void Start()
    {
        // The lambdas read View.Id when they run rather than at Start, so each command carries the
        // view's current id.
        Element.StartPlayDelegate = () => SendCommand(new StartPlayMediaCommand(View.Id));
        Element.StopPlayDelegate = () => SendCommand(new StopPlayMediaCommand(View.Id));
        Element.PausePlayDelegate = () => SendCommand(new PausePlayMediaCommand(View.Id));
		// The offset is passed unchanged to the seek command.
		Element.SeekDelegate = (offset) => SendCommand(new SeekMediaCommand(View.Id, offset));
	}

	protected override void Finish()
    {
        Element.StartPlayDelegate = null;
        Element.StopPlayDelegate = null;
        Element.PausePlayDelegate = null;
        Element.SeekDelegate = null;

        base.Finish();
    }

    private void SendCommand<T>(T command) where T : BaseViewStateCommand
    {
        // Nothing checks player state first, so every call sends its command.
        _commandManager.SendCommand(command);
    }
}
