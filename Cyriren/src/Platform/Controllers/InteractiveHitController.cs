/*
 * Hits an interactive element when its view reports a click; the controller starts only for
 * elements that implement IInteractive.
 */
using Cyriren.Platform;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class InteractiveHitController : BindingController<View, Element>
{
	protected override bool CanStart => Element is IInteractive;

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
		// An event with no type also counts as a hit; only typed events other than Click are
		// ignored.
		if (@event.Type.HasValue && @event.Type.Value != ViewStateEventType.Click)
			return;
		(Element as IInteractive).Hit();
	}
}
