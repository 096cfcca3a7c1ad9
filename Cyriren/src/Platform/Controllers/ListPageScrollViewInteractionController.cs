/*
 * Marks every item of the list page's items view as visible once its scroll view reports reaching
 * the bottom.
 */
using Cyriren.Platform;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class ListPageScrollViewInteractionController : BindingController<View, ListPage>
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
		// Only events from the scroll child are handled; that child's id is the page's view id
		// passed through the scroll encoder.
		if (@event.Id != IdEncoders.Scroll.Encode(View.Id))
			return;
		if (@event.Type == ViewStateEventType.ReachBottom)
		{
			// For 4 items this sets indexes 0, 1, 2 and 3; an empty list gives an empty array.
			int[] visibleIndexes = new int[Element.ItemsView.Items.Count];
			for (int i = 0; i < Element.ItemsView.Items.Count; i++)
				visibleIndexes[i] = i;
			Element.ItemsView.VisibleItemIndexes = visibleIndexes;
		}
	}
}
