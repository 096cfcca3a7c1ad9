using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// A date token picker shows as a date picker; the date goes out as local midnight, as for a date
/// input.
/// </summary>
class DateTokenPickerComponentBuilder : ComponentBuilder<DateTokenPicker>
{
	protected override BaseComponent BuildComponent() => new DateTokenPickerComponent(Element);

	class DateTokenPickerComponent(DateTokenPicker picker) : BaseElementComponent<DateTokenPicker>(picker)
	{
		protected override IViewState BuildViewState() => new DatePickerState
		{
			Id = Id,
			Value = Element.Value?.ToDateTime(TimeOnly.MinValue, DateTimeKind.Local)
		};
	}
}
