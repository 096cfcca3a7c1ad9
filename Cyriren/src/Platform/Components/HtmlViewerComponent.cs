/*
 * Sends an HTML viewer's markup to the view as an HTML state, substituting an empty string when
 * the element has none, so Value is never null.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class HtmlViewerComponent : BaseElementComponent<HtmlViewer>
{
    public HtmlViewerComponent(HtmlViewer htmlViewer)
        : base(htmlViewer)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new HtmlState()
        {
            Id = Id,
            Value = GetHtml()
        };
    }

    private string GetHtml()
    {
        return Element.Html ?? string.Empty;
    }
}
