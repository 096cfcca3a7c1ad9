using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;


namespace Cyriren.Platform.ComponentBuilders;

class MarkdownViewerComponentBuilder : ComponentBuilder<MarkdownViewer>
{
    protected override BaseComponent BuildComponent()
    {
        // The element must be bound to a view, otherwise the dereference throws.
        var viewId = Element.BindedView!.Id;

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
