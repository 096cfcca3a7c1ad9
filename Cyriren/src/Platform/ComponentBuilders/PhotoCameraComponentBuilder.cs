/*
 * Builds the platform component for a photo camera: a box tagged with the bound view's ID that
 * holds a caption decorator and then the camera component.
 */
using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Platform.ComponentBuilders;

internal class PhotoCameraComponentBuilder : ComponentBuilder<PhotoCamera>
{
    protected override BaseComponent BuildComponent()
    {
        // If the element has no bound view, this throws a null reference; the ! only silences the
        // compiler warning.
        var viewId = Element.BindedView!.Id;
        var boxDecorator = new BoxDecorator(viewId);

        boxDecorator.AddContent(
            new CaptionDecorator(viewId, Element)
        );

        boxDecorator.AddContent(
            new PhotoCameraComponent(Element)
        );

        return boxDecorator;
    }
}
