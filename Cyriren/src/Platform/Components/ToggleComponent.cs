using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class ToggleComponent : BaseElementComponent<Switcher>
{
    public ToggleComponent(Switcher switcher) : base(switcher)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new ToggleState
        {
            Id = Id,
            Label = Element.Title,
            Value = Element.On,
            Disabled = Element.Readonly || Element.IsVisibleAndDisabled()
        };
    }
}
