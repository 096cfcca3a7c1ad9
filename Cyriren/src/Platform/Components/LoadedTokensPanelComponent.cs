/*
 * Shows a filter panel's token search results as a wrapping row, 40 apart and 20px below the
 * content above, and reports itself hidden while the result list is empty.
 */
using System.Linq;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

internal class LoadedTokensPanelComponent : BaseComponent, IHidableComponent
{
    private readonly FlexFilterPanel _panel;

    public LoadedTokensPanelComponent(FlexFilterPanel panel)
        : base(IdEncoders.LoadedTokensPanel.Encode(GetViewId(panel)))
    {
        _panel = panel;
    }

    public bool Hidden => _panel.TokensSearchResult.Count == 0;

    protected override IViewState BuildViewState()
    {
        // The box stores each result's hierarchy view id in result order, not the results
        // themselves.
        var content = _panel.TokensSearchResult.Select(x => GetHierarchyViewId(x)).ToList();

        var boxState = new BoxState { Id = Id, Content = content };
        boxState.ApplyStyle(new FlexStyle { FlexDirection = FlexDirection.Row, FlexWrap = FlexWrap.Wrap, Gap = 40 });
        boxState.ApplyStyle("margin-top", "20px");
        return boxState;
    }
}
