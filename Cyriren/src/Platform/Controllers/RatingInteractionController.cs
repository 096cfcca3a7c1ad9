/*
 * Validates the rating with the attention state on start and copies each change event's data into
 * the value; the cast requires that data to be a boxed int or null.
 */
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class RatingInteractionController : BindingController<View, Rating>
{
	protected override void Start()
	{
		Element.Validate(InvalidVisualState.Attention);
		View.ViewStateEvent += OnViewStateEvent;
	}

	protected override void Finish()
	{
		View.ViewStateEvent -= OnViewStateEvent;
		base.Finish();
	}

	void OnViewStateEvent(ViewStateEvent @event)
	{
		if (@event.Type == ViewStateEventType.Change)
			Element.Value = (int?)@event.Data;
	}
}
