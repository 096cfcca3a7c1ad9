using System.Linq;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

/// <summary>
/// The row of token type selectors; selectors hidden for lack of tokens are left out.
/// </summary>
internal class TokenSelectorsPanelComponent : BaseComponent
{
    private readonly FlexFilterPanel _panel;

    public TokenSelectorsPanelComponent(FlexFilterPanel panel)
        : base(IdEncoders.TokenSelectorsPanel.Encode(GetViewId(panel)))
    {
        _panel = panel;
    }

    protected override IViewState BuildViewState()
    {
        // Selectors keep the order of Selectors.
        var content = _panel.Selectors
            .Where(x => x.BindedView != null && !IsHiddenElement(x))
            .Select(x => GetHierarchyViewId(x))
            .ToList();

        var boxState = new BoxState { Id = Id, Content = content };
        boxState.ApplyStyle(new FlexStyle { FlexDirection = FlexDirection.Row, FlexWrap = FlexWrap.Wrap, Gap = 8 });
        return boxState;
    }
}
