using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Builds an attachments viewer inside a box: the file list, which carries its own caption, then
/// the empty-state label, shown only while there are no files.
/// </summary>
internal class AttachmentsViewerComponentBuilder : ComponentBuilder<AttachmentsViewer>
{
    protected override BaseComponent BuildComponent()
    {
        var viewId = Element.BindedView!.Id;
        var boxDecorator = new BoxDecorator(viewId);

        boxDecorator.AddContent(
            new AttachmentsViewerComponent(Element)
        );

        boxDecorator.AddContent(
            Element.EmptyContent
        );

        return boxDecorator;
    }
}
