/*
 * Maps a hyperlink to a link state whose text falls back to the URL and then to a fixed default
 * label. Without a URL neither href nor target is set; with one, the target is Blank.
 */
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

internal class HyperlinkComponent : BaseElementComponent<Hyperlink>
{
    public HyperlinkComponent(Hyperlink hyperlink)
        : base(hyperlink)
    {
    }

    protected override IViewState BuildViewState()
    {
        return new LinkState()
        {
            Id = Id,
            Text = Element.Text ?? Element.Url ?? "Гиперссылка",
            Href = string.IsNullOrEmpty(Element.Url) ? null : Element.Url,
            Target = string.IsNullOrEmpty(Element.Url) ? null : LinkTarget.Blank,
            Underline = Element.Underline
        };
    }
}
