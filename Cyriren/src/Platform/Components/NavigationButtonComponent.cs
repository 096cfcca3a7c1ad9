using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// A navigation button; its icon goes by name, and a name with no navigation icon shows a circle.
/// </summary>
internal class NavigationButtonComponent : BaseElementComponent<NavigationButton>
{
    public NavigationButtonComponent(NavigationButton button) : base(button)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new NavigationItemState
        {
            Id = Id,
            Icon = Enum.TryParse(Element.Icon.ToString(), out NavigationIconType icon) ? icon : NavigationIconType.Circle,
            Text = Element.Text,
            Selected = Element.Selected,
            Counter = Element.IndicatorLevel == IndicatorLevel.None ? null : Element.IndicatorCounter,
            CounterVariant = Element.IndicatorLevel == IndicatorLevel.High ? CounterVariant.Primary : CounterVariant.Secondary,
        };
    }
}
