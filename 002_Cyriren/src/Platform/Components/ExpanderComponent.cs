using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

class ExpanderComponent : BaseContentComponent, IHidableComponent
{
    Expander _expander;

    public ExpanderComponent(Expander expander) : base(GetViewId(expander))
    {
        _expander = expander;
        // The expander's body is rendered as a grid over the same element, passed as the only
        // content.
        AddContent(new GridComponent(expander, null));
    }

    /// <summary>
    /// Visibility follows the expander element itself.
    /// </summary>
    public bool Hidden => IsHiddenElement(_expander);

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new ExpandablePlateState
        {
            Id = Id,
            Expanded = _expander.Expanded,
            Content = content
        };
    }
}
