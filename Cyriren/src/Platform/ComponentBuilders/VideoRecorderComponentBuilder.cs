/*
 * Builds the platform component for a video recorder: a box tagged with the bound view's ID that
 * holds a caption decorator and then the recorder component.
 */
using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Platform.ComponentBuilders;

internal class VideoRecorderComponentBuilder : ComponentBuilder<VideoRecorder>
{
    protected override BaseComponent BuildComponent()
    {
        // If the element has no bound view, reading Id throws a null reference.
        var viewId = Element.BindedView!.Id;
        var boxDecorator = new BoxDecorator(viewId);

        boxDecorator.AddContent(
            new CaptionDecorator(viewId, Element)
        );

        boxDecorator.AddContent(
            new VideoRecorderComponent(Element)
        );

        return boxDecorator;
    }
}
