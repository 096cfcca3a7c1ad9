/*
 * Lays out a checkbox group as a column box with a gap of 20 and no wrapping. Its content is the
 * hierarchy view ids of the group's checkboxes, in their order.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class CheckboxGroupComponent : BaseComponent
{
    readonly CheckboxGroup _checkboxesGroup;

    public CheckboxGroupComponent(CheckboxGroup checkboxesGroup) : base(GetViewId(checkboxesGroup))
    {
        this._checkboxesGroup = checkboxesGroup;
    }

    protected override IViewState BuildViewState()
    {
        var box = new BoxState
        {
            Id = Id,
            Content = _checkboxesGroup.Checkboxes.Select(x => GetHierarchyViewId(x)).ToList()
        };

        box.ApplyStyle(new FlexStyle()
        {
            FlexDirection = FlexDirection.Column,
            FlexWrap = FlexWrap.NoWrap,
            Gap = 20
        });

        return box;
    }
}
