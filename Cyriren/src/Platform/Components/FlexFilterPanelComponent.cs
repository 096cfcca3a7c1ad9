/*
 * Lays out a filter panel as a box with a 20px top margin. The box holds three child panels built
 * from the same panel element: token selectors, tokens and loaded tokens.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

internal class FlexFilterPanelComponent : BaseElementComponent<FlexFilterPanel>
{
    private readonly TokenSelectorsPanelComponent _tokenSelectorsPanel;
    private readonly TokensPanelComponent _tokenPanel;
    private readonly LoadedTokensPanelComponent _loadedTokensPanel;
    private static readonly Style _style = new Style("margin-top", "20px");

    public FlexFilterPanelComponent(FlexFilterPanel panel)
        : base(panel)
    {
        _tokenSelectorsPanel = new TokenSelectorsPanelComponent(panel);
        _tokenPanel = new TokensPanelComponent(panel);
        _loadedTokensPanel = new LoadedTokensPanelComponent(panel);

        Decorate(() => _style);
    }

    protected override IViewState BuildViewState()
    {
        List<ViewId> content = [_tokenSelectorsPanel.Id, _tokenPanel.Id];
        // While the loaded-tokens panel is hidden, it is left out of the box content, but
        // GetChildren still yields it, so it stays among the children.
        if (!_loadedTokensPanel.Hidden)
        {
            content.Add(_loadedTokensPanel.Id);
        }

        return new BoxState()
        {
            Id = Id,
            Content = content
        };
    }

    public override IEnumerable<BaseComponent> GetChildren()
    {
        yield return _tokenSelectorsPanel;
        yield return _tokenPanel;
        yield return _loadedTokensPanel;
    }
}
