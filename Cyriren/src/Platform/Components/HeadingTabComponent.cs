/*
 * Turns a tab into a heading tab state with its text and counter, and sends a counter of zero as
 * null.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

internal class HeadingTabComponent : BaseElementComponent<Tab>
{
    public HeadingTabComponent(Tab tab) : base(tab)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new HeadingTabState
        {
            Id = Id,
            Text = Element.Text,
            Count = Element.CounterIndicator != 0 ? Element.CounterIndicator : null
        };
    }
}
