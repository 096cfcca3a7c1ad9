/*
 * Lays out a tags switcher's tags as a wrapping row box with a gap of 10 and a 10px top margin.
 * Each tag contributes its hierarchy view id, in the switcher's order.
 */
using System.Linq;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class TagsSwitcherPanelComponent : BaseComponent
{
    private readonly TagsSwitcher _tags;

    public TagsSwitcherPanelComponent(TagsSwitcher tags) : base(GetViewId(tags))
    {
        _tags = tags;
    }

    protected override IViewState BuildViewState()
    {
        // The ids are recomputed on every build, so the list follows the current Tags collection.
        var content = _tags.Tags.Select(x => GetHierarchyViewId(x)).ToList();
        var panel = new BoxState
        {
            Id = Id,
            Content = content,
        };
        panel.ApplyStyle(new FlexStyle
        {
            FlexDirection = FlexDirection.Row,
            FlexWrap = FlexWrap.Wrap,
            Gap = 10
        });
        panel.ApplyStyle("margin-top", "10px");
        return panel;
    }
}
