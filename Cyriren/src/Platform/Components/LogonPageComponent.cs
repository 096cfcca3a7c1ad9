using System.Collections.Generic;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Components;

/// <summary>
/// Sign-in page: a paper with the page image above it, holding the title, the content elements
/// and the footer actions panel, in that order.
/// </summary>
internal class LogonPageComponent : BaseElementComponent<LogonPage>
{
    private readonly PageTitleComponent _title;

    public LogonPageComponent(LogonPage page) : base(page)
    {
        _title = new PageTitleComponent(page);
    }

    protected override IViewState BuildViewState()
    {
        var content = new List<ViewId>();

        if (!_title.Hidden)
        {
            content.Add(_title.Id);
        }

        foreach (var element in GetLayoutElements())
        {
            // Elements without a bound view or invisible ones are skipped, as in content
            // components.
            if (element != null && element.BindedView != null && element.IsVisible())
            {
                content.Add(GetHierarchyViewId(element));
            }
        }

        return new PaperWithImageLayoutState
        {
            Id = Id,
            Image = GetImage(),
            Content = content
        };
    }

    private EmbeddedImage GetImage()
    {
        var src = Element.ImageSource?.ToHtmlImageSource();
        if (src == null)
        {
            return null;
        }

        return new EmbeddedImage
        {
            Src = src,
            Placement = EmbeddedImagePlacement.OutsidePaperTopEdge
        };
    }

    private IEnumerable<Element> GetLayoutElements()
    {
        foreach (var element in Element.Content)
        {
            yield return element;
        }

        yield return Element.FooterActionPanel;
    }

    public override IEnumerable<BaseComponent> GetChildren()
    {
        yield return _title;
    }
}
