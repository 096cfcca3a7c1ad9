using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class CalendarNavigationControlComponentBuilder : ComponentBuilder<CalendarNavigationControl>
{
	protected override BaseComponent BuildComponent()
	{
		return new CalendarNavigationControlComponent(Element);
	}

	/// <summary>
	/// The control's year as a calendar of one date, as CalendarNavigator is shown: its selected
	/// date is the value, its holidays and weekends one set of holidays.
	/// </summary>
	internal class CalendarNavigationControlComponent : BaseElementComponent<CalendarNavigationControl>
	{
		public CalendarNavigationControlComponent(CalendarNavigationControl control) : base(control)
		{
		}

		protected override IViewState BuildViewState()
		{
			var holidays = Element.Dates.Where(x => x.Value.Holiday || x.Value.Weekend)
				.Select(x => DateTime.SpecifyKind(x.Key, DateTimeKind.Local)).OrderBy(x => x).ToArray();
			return new CalendarDateSelectState
			{
				Id = Id,
				From = new DateTime(Element.Year, 1, 1, 0, 0, 0, DateTimeKind.Local),
				To = new DateTime(Element.Year, 12, 31, 0, 0, 0, DateTimeKind.Local),
				Holidays = holidays.Length == 0 ? null : holidays,
				MaxColumns = 3,
				Value = Element.SelectedDate.HasValue ? DateTime.SpecifyKind(Element.SelectedDate.Value, DateTimeKind.Local) : null
			};
		}
	}
}
