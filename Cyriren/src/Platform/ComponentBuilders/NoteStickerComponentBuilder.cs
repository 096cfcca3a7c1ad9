/*
 * Builds a NoteStickerComponent for a Sticker element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class NoteStickerComponentBuilder : ComponentBuilder<Sticker>
{
	protected override BaseComponent BuildComponent()
	{
		return new NoteStickerComponent(Element);
	}
}
