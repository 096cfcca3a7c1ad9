/*
 * Sets the group's value from change events, and validates the group with the attention visual
 * state when it starts.
 */
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class RadioButtonsGroupViewInteractionController : BindingController<View, RadioButtonsGroup>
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
		{
			string newValueStr = @event.Data?.ToString();
			if (newValueStr == null)
			{
				Element.Value = null;
				return;
			}

			// Data that is not a number is ignored. A number selects the item at the same index as
			// the radio button with that key: key 7 on the second button selects Items[1]. An
			// unknown key leaves the value unchanged.
			if (!int.TryParse(newValueStr, out int newValue))
				return;
			for (int i = 0; i < Element.RadioButtons.Count; i++)
				if (Element.RadioButtons[i].Key == newValue)
				{
					Element.Value = Element.Items[i];
					return;
				}
		}
	}
}
