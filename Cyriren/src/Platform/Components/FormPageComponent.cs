/*
 * Builds a form page as a scroll container that holds the page's stickers and a surface. The
 * surface holds the layout content followed by a loading indicator. Stickers and layout content
 * are passed as method groups, not as ready lists.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Components;

internal class FormPageComponent : ContentPageComponent<FormPage>
{
    private static Style _loadingMargingStyle = new Style()
    {
        { "justify-content", "center" },
        { "margin-top", "200px" }
    };

    public FormPageComponent(FormPage page)
        : base(page)
    {
        var loadingIndicator = new LoadingIndicatorComponent(GetViewId(page), page, DotsProgressVariant.ThreeDotsSlide)
            .WithStyle(_loadingMargingStyle);

        var surfaceComponent = new SurfaceComponent(Id);
        surfaceComponent.AddContent(GetLayoutContent);
        surfaceComponent.AddContent(loadingIndicator);

        var scrollDecorator = new ScrollDecorator(Id);
        scrollDecorator.AddContent(GetStickers);
        scrollDecorator.AddContent(surfaceComponent);

        AddContent(scrollDecorator);
    }

    protected override ViewId? GetHeaderViewId()
    {
        // A page placed in a TabsPanel gets no header view id.
        if (Page.Parent is TabsPanel)
        {
            return null;
        }

        return GetHierarchyViewId(Page.PageHeader);
    }

    private IEnumerable<Element> GetStickers()
    {
        foreach (Sticker item in Page.Stickers)
        {
            yield return item;
        }
    }

    private IEnumerable<Element> GetLayoutContent()
    {
        // An empty page yields its empty and error content. Otherwise nothing is yielded while
        // loading, and the footer action panel follows the content.
        if (Page.Empty)
        {
            yield return Page.EmptyContent;
            yield return Page.ErrorContent;
        }
        else
        {
            if (Page.IsLoading)
                yield break;
            foreach (var child in Page.Content)
            {
                yield return child;
            }
            yield return Page.FooterActionPanel;
        }
    }
}
