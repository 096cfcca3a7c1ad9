/*
 * Switches to a tab when its view reports an event, and routes the switch through the root page's
 * close confirmation when a root page exists. Select only marks the tab as selected when the panel
 * sits in a tab selector view. Otherwise it turns the panel's animation on and turns it off again
 * when the tabs view reports that the animation is complete.
 */
using System;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;
using Cyriren.Platform.ViewStates;

namespace Cyriren.Platform.Controllers;

internal class TabViewInteractionController : BindingController<View, Tab>
{
	View _tabsView;

	protected override void Start()
	{
		View.ViewStateEvent += OnViewHit;
		// Cached at start; Select reads it again if it is still null.
		_tabsView = Element.Parent.BindedView;
	}

	protected override void Finish()
	{
		View.ViewStateEvent -= OnViewHit;
		base.Finish();
	}

	void OnViewHit(ViewStateEvent @event)
	{
		if (Element.Parent is not TabsPanel tabsPanel)
			return;

		// The pages that the switch closes confirm first; without a root page there is nothing to
		// confirm.
		var root = Element.FindParent<RootPage>();
		if (root == null)
			Select(tabsPanel);
		else
			_ = root.CloseConfirmation.RunAsync(root, () => PageCloseConfirmationCoordinator.ForTab(tabsPanel), () => Select(tabsPanel));
	}

	void Select(TabsPanel tabsPanel)
	{
		if (tabsPanel.Parent is TabSelectorView)
		{
			Element.Selected = true;
			return;
		}

		tabsPanel.Animation = true;
		if (_tabsView == null)
			_tabsView = Element.Parent.BindedView;
		// Declared before it is assigned so that the handler can remove itself; it stays attached
		// only until the first AnimationComplete event.
		Action<ViewStateEvent> onTabsViewAnimationCompleted = null;
		onTabsViewAnimationCompleted = x =>
		{
			if (x.Type == ViewStateEventType.AnimationComplete)
			{
				_tabsView.ViewStateEvent -= onTabsViewAnimationCompleted;
				tabsPanel.Animation = false;
			}
		};
		_tabsView.ViewStateEvent += onTabsViewAnimationCompleted;
		Element.Selected = true;
	}
}
