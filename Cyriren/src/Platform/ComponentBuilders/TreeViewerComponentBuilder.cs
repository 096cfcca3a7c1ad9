using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// A tree viewer shows its caption row, then its tree.
/// </summary>
class TreeViewerComponentBuilder : ComponentBuilder<TreeViewer>
{
	protected override BaseComponent BuildComponent()
	{
		var content = new BoxDecorator(this.Element);
		content.AddContent(this.Element.CaptionContainer, this.Element.TreeView);
		return content;
	}
}
