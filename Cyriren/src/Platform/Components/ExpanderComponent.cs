using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

class ExpanderComponent : BaseContentComponent, IHidableComponent
{
    Expander _expander;

    public ExpanderComponent(Expander expander) : base(GetViewId(expander))
    {
        _expander = expander;
        // The expander's body is the element it wraps (its parent), passed as the only content;
        // since this component is that element's expander, the element's own id is used.
        AddContent(() => expander.Content);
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
