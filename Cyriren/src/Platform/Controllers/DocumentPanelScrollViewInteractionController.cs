using Cyriren.Platform;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

/// <summary>
/// Shows every page tile of a document panel once the scroll of its pages reaches the bottom, as a
/// list page shows its items; a shown tile renders its page.
/// </summary>
internal class DocumentPanelScrollViewInteractionController : BindingController<View, DocumentPanel>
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
		if (@event.Id != IdEncoders.Scroll.Encode(View.Id) || @event.Type != ViewStateEventType.ReachBottom)
			return;
		Element.PagesCollectionView.VisibleItemIndexes = Enumerable.Range(0, Element.PagesCollectionView.Items.Count).ToArray();
	}
}
