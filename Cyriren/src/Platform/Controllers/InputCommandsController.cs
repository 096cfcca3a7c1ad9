/*
 * Gives the input element a focus delegate that sends a FocusCommand for this view through the
 * command manager. Start installs the delegate and Finish removes it.
 */
using System.Linq.Expressions;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

internal class InputCommandsController : BindingController<View, Input>
{
    private readonly ICommandManager _commandManager;

    public InputCommandsController(ICommandManager commandManager)
    {
        _commandManager = commandManager;
    }

    protected override void Start()
    {
        Element.FocusDelegate = () => SendCommand(new FocusCommand(View.Id));
    }

    protected override void Finish()
    {
        Element.FocusDelegate = null;

        base.Finish();
    }

    private void SendCommand<T>(T command) where T : BaseViewStateCommand
    {
        _commandManager.SendCommand(command);
    }
}
