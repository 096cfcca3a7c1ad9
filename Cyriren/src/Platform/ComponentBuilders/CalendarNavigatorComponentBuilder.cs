using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;

namespace Cyriren.Platform.ComponentBuilders;

class CalendarNavigatorComponentBuilder : ComponentBuilder<CalendarNavigator>
{
	protected override BaseComponent BuildComponent()
	{
		return new CalendarNavigatorComponent(Element);
	}
}
