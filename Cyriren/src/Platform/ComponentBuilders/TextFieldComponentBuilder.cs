/*
 * Builds a TextBoxComponent for a TextField element, with no extra wrapping.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class TextFieldComponentBuilder : ComponentBuilder<TextField>
{
	protected override BaseComponent BuildComponent()
	{
		return new TextBoxComponent(Element);
	}
}
