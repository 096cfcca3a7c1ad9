using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Platform.Components;

/// <summary>
/// Tooltip layer showing the hint of an element; hidden while the element has no hint.
/// </summary>
internal class TooltipComponent : BaseComponent, IHidableComponent
{
    private readonly Element _element;

    public TooltipComponent(ViewId viewId, Element element) : base(IdEncoders.Tooltip.Encode(viewId))
    {
        _element = element;
    }

    private string? Hint => (_element as IHint)?.Hint;

    public bool Hidden => IsHiddenElement(_element) || Hint.IsNullOrWhiteSpace();

    protected override IViewState BuildViewState()
    {
        return new TooltipState
        {
            Id = Id,
            Text = Hint
        };
    }
}
