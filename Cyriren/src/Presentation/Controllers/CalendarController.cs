/*
 * Marks a calendar control's day buttons invalid from its validation state. The days covered by
 * each period listed in InvalidItemsIndexes go into a set, and every button's Invalid and Error
 * are reset from that set. Error carries the validation message only on invalid days.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Linq.Expressions;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Controllers;

class CalendarController : Controller<CalendarPeriodsControl>
{
	protected override void Start()
	{
		InvokeAndTrack(() => Element.ValidationState, UpdateButtonsInvalidState);
	}

	private void UpdateButtonsInvalidState()
	{
		HashSet<DateTime> invalidDates = new();
		if (Element.ValidationState.IsValid == false && Element.ValidationState.InvalidItemsIndexes != null && Element.ValidationState.InvalidItemsIndexes.Length > 0)
		{
			foreach (int invalidIndex in Element.ValidationState.InvalidItemsIndexes)
			{
				// Each index points into Value, and From to To is walked one day at a time
				// inclusive, so a period of 3–5 March adds three dates.
				DateTime current = Element.Value[invalidIndex].From.Value;
				while (current <= Element.Value[invalidIndex].To.Value)
				{
					invalidDates.Add(current);
					current = current.AddDays(1);
				}
			}
		}

		foreach (CalendarDayButton dayButton in Element.DayButtons)
		{
			dayButton.Invalid = invalidDates.Contains(dayButton.Date);
			dayButton.Error = Element.ValidationState.IsValid == false && dayButton.Invalid ? Element.ValidationState.Message : null;
		}
	}
}
