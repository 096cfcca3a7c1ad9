using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Platform.ViewStates.Commands;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// An item selector renders as its text field, a popover holding the list of found items, and
/// the validation message, all in one box. The popover is opened and closed by commands, never
/// through its view state.
/// </summary>
internal class ItemSelectorInputComponent : BaseContentComponent, IHidableComponent
{
    private readonly ItemSelectorInput _input;
    private readonly PopoverComponent _popover;

    /// <summary>
    /// The box id is the encoded input id, so the text field keeps the raw input id and gets
    /// the input events.
    /// </summary>
    public ItemSelectorInputComponent(ItemSelectorInput input) : base(IdEncoders.Box.Encode(GetViewId(input)))
    {
        _input = input;

        var inputId = GetViewId(input);
        _popover = new PopoverComponent(inputId, input);
        AddContent(new TextFieldComponent(input),
            _popover,
            new ValidationMessageComponent(inputId, input));
    }

    public bool Hidden => IsHiddenElement(_input);

    public void ShowPopover() => _popover.SetOpen(true);

    public void HidePopover() => _popover.SetOpen(false);

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new BoxState
        {
            Id = Id,
            Content = content
        };
    }

    private class PopoverComponent : BaseComponent
    {
        private readonly ItemSelectorInput _input;

        public PopoverComponent(ViewId inputId, ItemSelectorInput input) : base(IdEncoders.Popover.Encode(inputId))
        {
            _input = input;
        }

        public void SetOpen(bool open)
        {
            Service<ICommandManager>.GetInstance().SendCommand(new ChangePopoverOpenStateCommand(Id, open));
        }

        protected override IViewState BuildViewState()
        {
            var content = new List<ViewId>();
            if (_input.ItemsView.BindedView != null)
                content.Add(GetHierarchyViewId(_input.ItemsView));

            return new PopoverState
            {
                Id = Id,
                Content = content
            };
        }
    }
}
