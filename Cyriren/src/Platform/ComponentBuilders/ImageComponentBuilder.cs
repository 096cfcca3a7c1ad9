using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ImageComponentBuilder : ComponentBuilder<Image>
{
	protected override BaseComponent BuildComponent()
	{
		return new ImageViewComponent(Element);
	}
}
