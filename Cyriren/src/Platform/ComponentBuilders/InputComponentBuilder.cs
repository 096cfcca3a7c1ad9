using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class InputComponentBuilder : ComponentBuilder<Input>
{
	protected override BaseComponent BuildComponent()
	{
		// The text field and its validation message share one box.
		return new InputComponent(Element);
	}
}
