using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Builds an audio recorder inside a box; the element has no caption, so the recorder is the box's
/// only content.
/// </summary>
internal class AudioRecorderComponentBuilder : ComponentBuilder<AudioRecorder>
{
    protected override BaseComponent BuildComponent()
    {
        // BindedView must already be set, or this throws.
        var viewId = Element.BindedView!.Id;
        var boxDecorator = new BoxDecorator(viewId);

        boxDecorator.AddContent(
            new AudioRecorderComponent(Element)
        );

        return boxDecorator;
    }
}
