/*
 * Builds a tab selector view as a box. It is given the tabs panel, then a divider for the element,
 * then an inner box holding the content and the empty content.
 */
using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class TabSelectorViewComponent : BaseContentComponent
{
    private readonly TabSelectorView _element;

    public TabSelectorViewComponent(TabSelectorView element) : base(GetViewId(element))
    {
        _element = element;

        AddContent(_element.TabsPanel);
        AddContent(new SurfaceDividerDecorator(element));

        // The inner box is built from the element's own view id and lists Content before
        // EmptyContent.
        var box = new BoxDecorator(GetViewId(element));
        box.AddContent(GetContent);
        // The inner box gets a 20px top margin, which spaces the tab content below the divider.
        box.Decorate(() => new Style("margin-top", "20px"));
        AddContent(box);
    }

    protected override IViewState BuildViewState(List<ViewId> content)
    {
        return new BoxState
        {
            Id = Id,
            Content = content
        };
    }

    private IEnumerable<Element> GetContent()
    {
        yield return _element.Content;
        yield return _element.EmptyContent;
    }
}
