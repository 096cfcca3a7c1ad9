using System.Linq;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

/// <summary>
/// The row of chosen tokens followed by the token input.
/// </summary>
internal class TokensPanelComponent : BaseComponent
{
    private readonly FlexFilterPanel _panel;

    public TokensPanelComponent(FlexFilterPanel panel)
        : base(IdEncoders.TokensPanel.Encode(GetViewId(panel)))
    {
        _panel = panel;
    }

    protected override IViewState BuildViewState()
    {
        // Tokens keep the order in which they were chosen; the input comes last.
        var content = _panel.Tokens
            .Cast<Element>()
            .Append(_panel.TokenInput)
            .Where(x => x.BindedView != null && !IsHiddenElement(x))
            .Select(x => GetHierarchyViewId(x))
            .ToList();

        var boxState = new BoxState { Id = Id, Content = content };
        boxState.ApplyStyle(new FlexStyle { FlexDirection = FlexDirection.Row, FlexWrap = FlexWrap.Wrap, Gap = 8 });
        boxState.ApplyStyle("margin-top", "20px");
        return boxState;
    }
}
