using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;


namespace Cyriren.Platform.ComponentBuilders;

class MarkdownViewerComponentBuilder : ComponentBuilder<MarkdownViewer>
{
    protected override BaseComponent BuildComponent()
    {
        // The bound view must be a View; any other type or null makes the cast yield null and the
        // dereference throw.
        var viewId = (Element.BindedView as View)!.Id;

        var boxComponent = new BoxDecorator(viewId);
        // Order matters: the caption is added before the viewer, so it renders above the formatted
        // text inside the box.
        boxComponent.AddContent(
            new CaptionDecorator(viewId, Element),
            new MarkdownViewerComponent(Element)
        );
        return boxComponent;
    }
}
