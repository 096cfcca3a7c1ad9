/*
 * Mirrors editor view events onto the element: focus and blur set Active, and a change stores the
 * data as HTML, with null data giving null. Validation uses the instruction visual state rather
 * than the attention state that radio groups and ratings use.
 */
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class RichTextEditorController : BindingController<View, RichTextEditor>
{
	protected override void Start()
	{
		Element.Validate(InvalidVisualState.Instruction);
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
				Element.Html = @event.Data?.ToString();
				break;
		}
	}
}
