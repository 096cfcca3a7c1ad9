using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class HtmlViewerComponentBuilder : ComponentBuilder<HtmlViewer>
{
	protected override BaseComponent BuildComponent()
	{
		return new HtmlViewerComponent(Element);
	}
}
