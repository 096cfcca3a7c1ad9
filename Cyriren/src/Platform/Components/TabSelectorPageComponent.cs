/*
 * Lays out a tab selector page as a content layout state. The header is the page header's view id,
 * and the content comes from the base class, fed by GetContent.
 */
using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class TabSelectorPageComponent : BaseContentComponent
{
    private TabSelectorPage _page;

    public TabSelectorPageComponent(TabSelectorPage page) : base(GetViewId(page))
    {
        _page = page;
        AddContent(GetContent);
    }

    /// <summary>
    /// Both Content and EmptyContent are yielded, Content first, so their ids appear in that order.
    /// </summary>
    private IEnumerable<Element> GetContent()
    {
        yield return _page.Content;
        yield return _page.EmptyContent;
    }

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new ContentLayoutState
        {
            Id = Id,
            Header = GetViewId(_page.Header),
            Content = content
        };
    }
}
