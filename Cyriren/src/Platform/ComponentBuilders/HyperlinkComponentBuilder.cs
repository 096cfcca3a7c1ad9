using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class HyperlinkComponentBuilder : ComponentBuilder<Hyperlink>
{
	protected override BaseComponent BuildComponent()
	{
		return new HyperlinkComponent(Element);
	}
}
