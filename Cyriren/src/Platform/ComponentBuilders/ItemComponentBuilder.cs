using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ItemComponentBuilder : ComponentBuilder<Item>
{
	// An item of a list renders as a plate with its layout and hover actions.
	protected override BaseComponent BuildComponent() => new PlateComponent(Element);
}
