using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// A toolbar shows its items in a row: the leading separator, then the buttons.
/// </summary>
class ToolbarComponentBuilder : ComponentBuilder<Toolbar>
{
	protected override BaseComponent BuildComponent()
	{
		var content = new BoxDecorator(this.Element);
		content.AddContent(() => this.Element.ToolbarItems);
		return content;
	}
}
