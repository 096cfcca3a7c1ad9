using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class CollectionViewerComponentBuilder : ComponentBuilder<CollectionViewer>
{
	protected override BaseComponent BuildComponent()
	{
		var content = new BoxDecorator(this.Element);
		content.AddContent(this.Element.ItemsView);
		return content;
	}
}
