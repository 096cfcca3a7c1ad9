/*
 * Shows a search token selector as an active tag with the selector's text and a solid border.
 * Unlike token tags, it sets no variant, color or icons.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class SearchTokenSelectorComponent : BaseComponent
{
    private readonly SearchTokenSelector _selector;

    public SearchTokenSelectorComponent(SearchTokenSelector selector) : base(GetViewId(selector))
    {
        _selector = selector;
    }

    protected override IViewState BuildViewState()
    {
        return new TagState
        {
            Id = Id,
            Active = true,
            Text = _selector.Text,
            Border = TagBorder.Solid
        };

    }
}
