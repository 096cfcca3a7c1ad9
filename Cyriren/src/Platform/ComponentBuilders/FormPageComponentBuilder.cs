using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Runs before the builders of the special form pages, so a logon page or an action form ends up
/// with its own component.
/// </summary>
[RunsBeforeTypes(typeof(LogonPageComponentBuilder), typeof(ActionFormPageComponentBuilder))]
class FormPageComponentBuilder : ComponentBuilder<FormPage>
{
	protected override BaseComponent BuildComponent()
	{
		return new FormPageComponent(Element);
	}
}
