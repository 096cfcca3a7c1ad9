/*
 * Feeds view events back into an input element. Focus and blur switch Active, and a change writes
 * the new value. Start subscribes the handler and Finish removes it before calling the base
 * Finish.
 */
using System;
using Cyriren.Presentation;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class InputViewInteractionController : BindingController<View, Cyriren.Presentation.Elements.Input>
{
	protected override void Start()
	{
		View.ViewStateEvent += OnViewStateEvent;
	}

	protected override void Finish()
	{
		View.ViewStateEvent -= OnViewStateEvent;
		base.Finish();
	}

	void OnViewStateEvent(ViewStateEvent @event)
	{
		switch (@event.Type)
		{
			case ViewStateEventType.Focus:
				Element.Active = true;
				break;
			case ViewStateEventType.Blur:
				Element.Active = false;
				break;
			case ViewStateEventType.Change:
				UpdateInput(@event.Data);
				break;
		}
	}

	void UpdateInput(object data)
	{
		// A date range is stored through SetValue as a DatePeriod; any other data is stored as
		// text, and null data sets Text to null.
		if (data is DateRange dateRange)
			Element.SetValue(new DatePeriod(dateRange.From.ToDateOnly(), dateRange.To.ToDateOnly()));
		else
			Element.Text = data?.ToString();
	}
}
