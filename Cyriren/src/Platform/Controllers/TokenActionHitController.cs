using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

/// <summary>
/// Sends action clicks on a token to its close button.
/// </summary>
internal class TokenActionHitController : BindingController<View, Token>
{
	protected override void Start()
	{
		View.ViewStateEvent += OnViewHit;
	}

	protected override void Finish()
	{
		View.ViewStateEvent -= OnViewHit;
		base.Finish();
	}

	void OnViewHit(ViewStateEvent @event)
	{
		// An event with no type is treated as an action click.
		if (@event.Type.HasValue && @event.Type.Value != ViewStateEventType.ActionClick)
			return;
		Element.HitCloseButton();
	}
}
