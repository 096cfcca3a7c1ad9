using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class BackApplicationBarButtonComponentBuilder : ComponentBuilder<BackApplicationBarButton>
{
	protected override BaseComponent BuildComponent()
	{
		// The back button is an ordinary bar item with its left-arrow icon.
		return new ApplicationBarButtonComponent(Element);
	}
}
