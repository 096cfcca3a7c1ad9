using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// A tree view shows the items of its items view: one plate per visible node.
/// </summary>
class TreeViewComponentBuilder : ComponentBuilder<TreeView>
{
	protected override BaseComponent BuildComponent()
	{
		var content = new BoxDecorator(this.Element);
		content.AddContent(this.Element.ItemsView);
		return content;
	}
}
