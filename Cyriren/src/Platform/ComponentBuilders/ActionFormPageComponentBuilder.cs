using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class ActionFormPageComponentBuilder : ComponentBuilder<ActionForm>
{
	protected override BaseComponent BuildComponent()
	{
		// An action form is laid out inside the page header, without a page layout of its own.
		return new ActionFormPageComponent(Element);
	}
}
