using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// A period token picker shows as a date range picker; an empty period goes out as no range.
/// </summary>
class DatePeriodTokenPickerComponentBuilder : ComponentBuilder<DatePeriodTokenPicker>
{
	protected override BaseComponent BuildComponent() => new DatePeriodTokenPickerComponent(Element);

	class DatePeriodTokenPickerComponent(DatePeriodTokenPicker picker) : BaseElementComponent<DatePeriodTokenPicker>(picker)
	{
		protected override IViewState BuildViewState() => new DateRangePickerState
		{
			Id = Id,
			Value = Element.Value.ToDateRange()
		};
	}
}
