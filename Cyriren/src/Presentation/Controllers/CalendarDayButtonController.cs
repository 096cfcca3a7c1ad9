/*
 * Connects one day button to the calendar control above it. A hit reports the button's date
 * through the control's OnDateSelected, and a change of Highlighted reports it through
 * OnDateHighligtedChanged. Disabled is mirrored into the button's visibility once at start and
 * again on each change.
 */
using System;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Controllers;

class CalendarDayButtonController : Controller<CalendarDayButton>
{
	/// <summary>
	/// The button must sit in a CalendarMonthItem whose parent is the calendar control, or these
	/// casts throw.
	/// </summary>
	private CalendarPeriodsControl FullYearCalendar => (CalendarPeriodsControl)((CalendarMonthItem)Element.Parent).Parent;

	protected override void Start()
	{
		Element.Hit += UpdateSelection;
		Track(() => Element.Highlighted, OnHighlitedChanged);
		UpdateDisabled();
		Track(() => Element.Disabled, UpdateDisabled);
	}

	private void UpdateDisabled()
	{
		if (Element.Disabled == true)
		{
			Element.SetVisibility(Visibility.VisibleDisabled, "disabled");
		}
		else
		{
			Element.SetVisibility(Visibility.VisibleEnabled, "disabled");
		}
	}

	protected override void Finish()
	{
		Element.Hit -= UpdateSelection;
		base.Finish();
	}

	private void UpdateSelection(object sender, EventArgs e)
	{
		FullYearCalendar.OnDateSelected.Invoke(Element.Date);
	}

	private void OnHighlitedChanged()
	{
		FullYearCalendar.OnDateHighligtedChanged.Invoke(Element.Date);
	}
}
