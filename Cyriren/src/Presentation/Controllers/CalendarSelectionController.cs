/*
 * Drives date selection for a calendar control. Start plugs its handlers into the control's
 * OnDateSelected and OnDateHighligtedChanged slots and copies the day buttons in date order, so a
 * button's list index is its day number from 1 January. Single-date mode replaces Value at once.
 * Period mode takes two clicks, shows a Preselected preview while hovering between them, and
 * rebuilds Value from the Selected flags.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Cyriren.Presentation.Controllers;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Controllers;

class CalendarSelectionController : Controller<CalendarPeriodsControl>
{
	private readonly List<CalendarDayButton> _dayButtons = new List<CalendarDayButton>();

	/// <summary>
	/// List index of a period's first click; non-null only between the two clicks.
	/// </summary>
	private int? _periodStartDateIndex;
	private bool SelectionStarted => _periodStartDateIndex != null;
	private DateTime _startDate;

	protected override void Start()
	{
		_startDate = new DateTime(Element.Year, 1, 1);
		Element.OnDateSelected = OnDateSelected;
		Element.OnDateHighligtedChanged = OnDateHighlightedChanged;
		_dayButtons.AddRange(Element.DayButtons);
		UpdateValue();
		Track(() => Element.Value, UpdateValue);
		Element.PeriodSelectionCancelled += CancelPeriodSelection;
	}

	protected override void Finish()
	{
		Element.PeriodSelectionCancelled -= CancelPeriodSelection;
		base.Finish();
	}

	private void UpdateValue()
	{
		UpdateSelection();
	}

	private void UpdateSelection()
	{
		var periods = Element.Value ?? Array.Empty<Period>();
		// Clears every day and then marks each day of each stored period, so Selected mirrors
		// Value while Preselected is left alone.
		foreach (DateTime date in Element.Dates.Keys)
		{
			_dayButtons[GetDateIndex(date)].Selected = false;
		}

		foreach (Period period in periods)
		{
			DateTime current = period.From.Value;
			while (current <= period.To.Value)
			{
				_dayButtons[GetDateIndex(current)].Selected = true;
				current = current.AddDays(1);
			}
		}
	}

	private int GetDateIndex(DateTime date)
	{
		// Example: 3 February gives 33. The date must fall in Year for the index to fit the list.
		return (int)(date - _startDate).TotalDays;
	}

	private void OnDateSelected(DateTime date)
	{
		if (Element.SelectionMode == CalendarControlSelectionMode.SingleDate)
		{
			Element.Value = new Period[] { new (date, date) };
			return;
		}

		if (SelectionStarted == false)
		{
			int dateIndex = GetDateIndex(date);
			// Clicking an already selected day outside period building clears its whole run
			// instead of starting a new period.
			if (_dayButtons[dateIndex].Selected == true)
			{
				DeselectPeriod(dateIndex);
			}
			else
			{
				StartPeriodSelection(date);
			}
		}
		else
		{
			FinishPeriodSelection(date);
		}
	}

	private void DeselectPeriod(int dateIndex)
	{
		// Clears adjacent Selected days leftwards from the day before the click and rightwards
		// from the clicked day, each side stopping at a gap or at the list end.
		int leftIndex = dateIndex - 1;
		while (leftIndex >= 0 && _dayButtons[leftIndex].Selected)
		{
			_dayButtons[leftIndex--].Selected = false;
		}

		int rightIndex = dateIndex;
		while (rightIndex < _dayButtons.Count && _dayButtons[rightIndex].Selected)
		{
			_dayButtons[rightIndex++].Selected = false;
		}

		RecalculateValue();
	}

	private void StartPeriodSelection(DateTime date)
	{
		_periodStartDateIndex = GetDateIndex(date);
		_dayButtons[_periodStartDateIndex.Value].Preselected = true;
		Element.StartPeriodSelection();
		Element.PreselectedPeriod = new Period(date, date);
	}

	private void FinishPeriodSelection(DateTime finishDate)
	{
		Element.FinishPeriodSelection();
		_periodStartDateIndex = null;
		// Restores Selected from Value first, which undoes the hover-time clearing of periods the
		// preview touched, and then merges the preview in as selected.
		UpdateSelection();
		foreach (CalendarDayButton dateItem in _dayButtons)
		{
			if (dateItem.Preselected == true)
			{
				dateItem.Selected = true;
			}

			dateItem.Preselected = false;
		}

		RecalculateValue();
		Element.PreselectedPeriod = null;
	}

	private void CancelPeriodSelection()
	{
		_periodStartDateIndex = null;
		foreach (CalendarDayButton dateItem in _dayButtons)
		{
			dateItem.Preselected = false;
		}

		Element.PreselectedPeriod = null;
	}

	private void OnDateHighlightedChanged(DateTime date)
	{
		if (SelectionStarted == false)
		{
			return;
		}

		int selectionStartDateIndex = _periodStartDateIndex.Value;
		int hittedDateIndex = GetDateIndex(date);
		foreach (var dateItem in _dayButtons)
		{
			dateItem.Preselected = false;
		}

		UpdateSelection();
		int periodStartIndex = Math.Min(selectionStartDateIndex, hittedDateIndex);
		int periodFinishIndex = Math.Max(selectionStartDateIndex, hittedDateIndex);
		// Example: start 10, hover 20, and a disabled index 14 sets the finish to 13 and ends the
		// loop, so the preview never crosses a disabled day; the next loop clips leftwards the
		// same way.
		for (int i = selectionStartDateIndex; i < periodFinishIndex; i++)
		{
			if (_dayButtons[i].Disabled)
			{
				periodFinishIndex = i - 1;
			}
		}

		for (int i = selectionStartDateIndex; i > periodStartIndex; i--)
		{
			if (_dayButtons[i].Disabled)
			{
				periodStartIndex = i + 1;
			}
		}

		for (int i = periodStartIndex; i <= periodFinishIndex; i++)
		{
			_dayButtons[i].Preselected = true;
		}

		Period[] periods = Element.Value ?? Array.Empty<Period>();
		// Stored periods touching either preview end are shown unselected during the hover, and
		// the next UpdateSelection restores them.
		foreach (Period period in periods)
		{
			if (period.Contains(_dayButtons[periodStartIndex].Date) || period.Contains(_dayButtons[periodFinishIndex].Date))
			{
				DateTime current = period.From.Value;
				while (current <= period.To.Value)
				{
					int dateIndex = GetDateIndex(current);
					_dayButtons[dateIndex].Selected = false;
					current = current.AddDays(1);
				}
			}
		}

		Element.PreselectedPeriod = new Period(_dayButtons[periodStartIndex].Date, _dayButtons[periodFinishIndex].Date);
	}

	/// <summary>
	/// Each run of Selected buttons becomes one period that ends the day before the first
	/// unselected button; for example, 3–5 March selected and 6 March not gives 3–5 March. A run
	/// reaching the last button ends on that button's date.
	/// </summary>
	private void RecalculateValue()
	{
		List<Period> periods = new List<Period>();
		DateTime? startDate = null;
		foreach (CalendarDayButton dateItem in _dayButtons)
		{
			if (startDate == null)
			{
				if (dateItem.Selected == true)
				{
					startDate = dateItem.Date;
				}
			}
			else
			{
				if (dateItem.Selected == false)
				{
					Period period = new Period(startDate.Value, dateItem.Date.AddDays(-1));
					periods.Add(period);
					startDate = null;
				}
			}
		}

		if (startDate != null)
		{
			Period period = new Period(startDate.Value, _dayButtons[_dayButtons.Count - 1].Date);
			periods.Add(period);
		}

		Element.Value = periods.ToArray();
	}
}
