using Cyriren.Presentation.Elements;
using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.ComponentBuilders;

class CalendarPeriodsControlComponentBuilder : ComponentBuilder<CalendarPeriodsControl>
{
	protected override BaseComponent BuildComponent()
	{
		return new CalendarPeriodsControlComponent(Element);
	}

	/// <summary>
	/// The control's year as a calendar, as CalendarNavigator and CalendarPeriodsEditor are shown:
	/// one selected date and its disabled days for the navigation control, the selected periods for
	/// the viewer; its holidays and weekends one set of holidays.
	/// </summary>
	internal class CalendarPeriodsControlComponent : BaseElementComponent<CalendarPeriodsControl>
	{
		public CalendarPeriodsControlComponent(CalendarPeriodsControl control) : base(control)
		{
		}

		protected override IViewState BuildViewState()
		{
			var holidays = Element.Dates.Where(x => x.Value.Holiday || x.Value.Weekend)
				.Select(x => DateTime.SpecifyKind(x.Key, DateTimeKind.Local)).OrderBy(x => x).ToArray();
			var disabled = Element.Dates.Where(x => x.Value.Disabled)
				.Select(x => DateTime.SpecifyKind(x.Key, DateTimeKind.Local)).OrderBy(x => x).ToArray();
			var from = new DateTime(Element.Year, 1, 1, 0, 0, 0, DateTimeKind.Local);
			var to = new DateTime(Element.Year, 12, 31, 0, 0, 0, DateTimeKind.Local);
			if (Element is CalendarNavigationControl navigation)
				return new CalendarDateSelectState
				{
					Id = Id,
					From = from,
					To = to,
					Holidays = holidays.Length == 0 ? null : holidays,
					DisabledDates = disabled.Length == 0 ? null : new DisabledDates { Ranges = disabled.Select(x => new DateRange { From = x, To = x }).ToList() },
					MaxColumns = 3,
					Value = navigation.SelectedDate.HasValue ? DateTime.SpecifyKind(navigation.SelectedDate.Value, DateTimeKind.Local) : null
				};
			// Незаданная граница периода доходит до края года.
			return new CalendarMultipleRangeSelectState
			{
				Id = Id,
				From = from,
				To = to,
				Holidays = holidays.Length == 0 ? null : holidays,
				MaxColumns = 3,
				Value = (Element.Value ?? []).Select(x => new CalendarDateRange
				{
					From = DateTime.SpecifyKind(x.From ?? from, DateTimeKind.Local),
					To = DateTime.SpecifyKind(x.To ?? to, DateTimeKind.Local)
				}).ToArray()
			};
		}
	}
}
