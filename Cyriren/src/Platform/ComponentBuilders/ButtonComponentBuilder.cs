using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Runs before the combo button builder, so a combo button ends up with its own component.
/// </summary>
[RunsBeforeTypes(typeof(ComboButtonComponentBuilder))]
class ButtonComponentBuilder : ComponentBuilder<ButtonBase>
{
	protected override BaseComponent BuildComponent()
	{
		return new ButtonComponent(Element);
	}
}
