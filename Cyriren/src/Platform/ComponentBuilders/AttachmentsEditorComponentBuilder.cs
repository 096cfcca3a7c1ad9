using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Builds an attachments editor inside a box: the file list, which carries its own caption, then
/// the validation message.
/// </summary>
internal class AttachmentsEditorComponentBuilder : ComponentBuilder<AttachmentsEditor>
{
    private static readonly Style _validationMessageStyle = new Style("margin-top", "8px");

    protected override BaseComponent BuildComponent()
    {
        var viewId = Element.BindedView!.Id;
        var boxDecorator = new BoxDecorator(viewId);

        var validationMessage = new ValidationMessageComponent(viewId, Element);
        validationMessage.WithStyle(_validationMessageStyle);

        boxDecorator.AddContent(
            new AttachmentsEditorComponent(Element),
            validationMessage
        );

        return boxDecorator;
    }
}
