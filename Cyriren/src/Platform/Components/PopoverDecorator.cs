using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Platform.ViewStates.Commands;

namespace Cyriren.Platform.Components;

/// <summary>
/// Popover holding its content. The open state is not part of the view state; Show and Hide send
/// a command to the client instead.
/// </summary>
internal class PopoverDecorator : BaseContentComponent
{
    public PopoverDecorator(ViewId viewId) : base(IdEncoders.Popover.Encode(viewId))
    {
    }

    public void Show()
    {
        Service<ICommandManager>.GetInstance().SendCommand(new ChangePopoverOpenStateCommand(Id, true));
    }

    public void Hide()
    {
        Service<ICommandManager>.GetInstance().SendCommand(new ChangePopoverOpenStateCommand(Id, false));
    }

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new PopoverState
        {
            Id = Id,
            Content = content
        };
    }
}
