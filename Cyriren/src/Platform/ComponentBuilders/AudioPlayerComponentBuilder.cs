using Cyriren.Platform.Components;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Builds an audio player; the element has no caption, so the player is the whole component.
/// </summary>
internal class AudioPlayerComponentBuilder : ComponentBuilder<AudioPlayer>
{
    protected override BaseComponent BuildComponent()
    {
        return new AudioPlayerComponent(Element);
    }
}
