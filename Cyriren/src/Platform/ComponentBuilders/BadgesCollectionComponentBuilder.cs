using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class BadgesCollectionComponentBuilder : ComponentBuilder<BadgesCollection>
{
	protected override BaseComponent BuildComponent()
	{
		return new BadgesCollectionComponent(Element);
	}
}
