/*
 * Keeps the Today flag of every day button current: only a calendar of the current year starts it,
 * and while started it rechecks each button against the present date once a minute.
 */
using System;
using System.Threading.Tasks;
using Cyriren.Presentation.Controllers;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Controllers;

class CalendarDayButtonTodayController : Controller<CalendarPeriodsControl>
{
	protected override bool CanStart => Element.Year == DateTime.Now.Year;

	protected override void Start()
	{
		UpdateToday();
	}

	private async Task UpdateToday()
	{
		while (IsStarted == true)
		{
			foreach (CalendarDayButton dayButton in Element.DayButtons)
			{
				dayButton.Today = DateTime.Now.Date == dayButton.Date;
			}

			await Task.Delay(TimeSpan.FromMinutes(1));
		}
	}
}
