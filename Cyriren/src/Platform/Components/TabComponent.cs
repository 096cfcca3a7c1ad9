/*
 * Shows a tab's text and counter. A counter of zero becomes null so no count is set: for example,
 * 3 gives Count 3, and 0 gives no count.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class TabComponent : BaseElementComponent<Tab>
{
    public TabComponent(Tab tab) : base(tab)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new TabState
        {
            Id = Id,
            Text = Element.Text,
            Count = Element.CounterIndicator != 0 ? Element.CounterIndicator : null
        };
    }
}
