/*
 * Switches the navigation page's splitter on or off based on what the left and right pages show.
 * Bind tracks the right sandwich page and the outer navigation stack. It holds one subscription
 * each to the right page's navigation stack, the left top content page's Manipulated event and the
 * enclosing TabSelectorPage's property changes, and each Subscribe method swaps a handler only
 * when its target object changes. Reactions are delayed with Task.Delay, merged through the two
 * scheduled flags, and check IsBinded again before touching Element. An edit form on top of the
 * right page, or a collapsed splitter, turns the splitter on. An emptied right page, a tab content
 * change or an unanswered left-page manipulation turns it off.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using Cyriren;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.ControllerBinders;

namespace Cyriren.Presentation.Controllers
{
	class CyrirenLeftPanelWidthController : ElementController<CyrirenNavigationPage>
	{
		ContentPage _leftPage;
		TabSelectorPage _leftTabSelectorPage;
		SandwichNavigationPage _rightSandwichPage;
		/// <summary>
		/// Set while a delayed right-page check is pending, so further stack changes within those
		/// 100 ms are ignored.
		/// </summary>
		bool _scheduledRightPageTrack;
		/// <summary>
		/// Set during the 400 ms wait after a left-page manipulation, so repeated manipulations
		/// start only one check.
		/// </summary>
		bool _scheduledLeftPageTrack;

		protected override void Bind()
		{
			Track(() => Element.RightPage, SubscribeOnRightSandwichPage);
			Track(Element.NavigationStack, OnNavigationStackChanged);
			// Both subscribe calls run once here, so the current pages are hooked without waiting
			// for a change notification.
			SubscribeOnLeftPage();
			SubscribeOnRightSandwichPage();
		}

		protected override void Unbind()
		{
			// Fields are cleared as well as unsubscribed because the Subscribe methods return
			// early when the field already equals the current page, which would skip resubscribing
			// after a later Bind.
			if (_rightSandwichPage != null)
			{
				_rightSandwichPage.NavigationStack.CollectionChanged -= OnRightPageNavigationChanged;
				_rightSandwichPage = null;
			}
			if (_leftPage != null)
			{
				_leftPage.Manipulated -= OnLeftPageManipulated;
				_leftPage = null;
			}
			if (_leftTabSelectorPage != null)
			{
				_leftTabSelectorPage.PropertyChanged -= OnLeftTabsSelectorPageContentChanged;
				_leftTabSelectorPage = null;
			}
			base.Unbind();
		}

		private async void SubscribeOnRightSandwichPage()
		{
			var sandwichPage = Element.RightPage;
			if (sandwichPage == _rightSandwichPage)
				return;
			if (_rightSandwichPage != null)
				_rightSandwichPage.NavigationStack.CollectionChanged -= OnRightPageNavigationChanged;
			_rightSandwichPage = sandwichPage;
			if (_rightSandwichPage != null)
				_rightSandwichPage.NavigationStack.CollectionChanged += OnRightPageNavigationChanged;

			// The check runs 100 ms after the swap, and IsBinded is tested after the wait because
			// Unbind may have run meanwhile.
			await Task.Delay(100);

			if (!IsBinded)
				return;
			if (Element.RightPage == null)
			{
				Element.Splitter.On = false;
				return;
			}
			// The splitter is only turned on here; with a non-form page and an uncollapsed
			// splitter, its state is left as it was.
			if (Element.RightPage?.TopContentPage is EditFormPage ||
			    Element.Splitter.Position == CyrirenPageSplitterPosition.Collapsed)
				Element.Splitter.On = true;
		}

		private void OnNavigationStackChanged(NotifyCollectionChangedEventArgs e)
		{
			if (Element.NavigationStack.Count == 0)
				Element.Splitter.On = false;
			SubscribeOnLeftPage();
		}

		void SubscribeOnLeftPage()
		{
			SubscribeOnLeftTabSelectorPage();
			SubscribeOnLeftContentPage();
		}

		private void SubscribeOnLeftTabSelectorPage()
		{
			// FindParent starts from the left page's top content page; a missing left or top page
			// gives null, which drops any previous subscription.
			var tabSelectorPage = Element.LeftPage?.TopContentPage?.FindParent<TabSelectorPage>();
			if (tabSelectorPage == _leftTabSelectorPage)
				return;
			if (_leftTabSelectorPage != null)
				_leftTabSelectorPage.PropertyChanged -= OnLeftTabsSelectorPageContentChanged;
			_leftTabSelectorPage = tabSelectorPage;
			if (_leftTabSelectorPage != null)
				_leftTabSelectorPage.PropertyChanged += OnLeftTabsSelectorPageContentChanged;
		}

		private void OnLeftTabsSelectorPageContentChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName != nameof(TabSelectorPage.Content))
				return;

			// Only Content changes count; the left page is resolved again because the top content
			// page may now be a different one.
			Element.Splitter.On = false;
			SubscribeOnLeftPage();
		}

		private void SubscribeOnLeftContentPage()
		{
			var page = Element.LeftPage?.TopContentPage;
			if (page == _leftPage)
				return;
			if (_leftPage != null)
				_leftPage.Manipulated -= OnLeftPageManipulated;
			_leftPage = page;
			if (_leftPage != null)
				_leftPage.Manipulated += OnLeftPageManipulated;
		}

		private async void OnRightPageNavigationChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			if (_scheduledRightPageTrack)
				return;
			_scheduledRightPageTrack = true;
			// The page captured before the wait shows whether the right page was replaced during
			// it.
			var oldRightPage = _rightSandwichPage;
			await Task.Delay(100);
			_scheduledRightPageTrack = false;

			if (!IsBinded)
				return;
			// The splitter turns off only when the same right page ended up with no top content
			// page; a replaced right page falls through to the edit-form and collapsed check.
			if (oldRightPage.TopContentPage == null && oldRightPage == _rightSandwichPage)
			{
				Element.Splitter.On = false;
				return;
			}
			if (_rightSandwichPage?.TopContentPage is EditFormPage || Element.Splitter.Position == CyrirenPageSplitterPosition.Collapsed)
				Element.Splitter.On = true;
		}

		/// <summary>
		/// Has an effect only while the splitter is on; it turns off after 400 ms unless the left
		/// page or the right top page changed, so a manipulation that led to navigation leaves it
		/// alone.
		/// </summary>
		private async void OnLeftPageManipulated()
		{
			if (_scheduledLeftPageTrack)
				return;
			if (!Element.Splitter.On)
				return;
			_scheduledLeftPageTrack = true;
			var oldLeftPage = _leftPage;
			var oldRightPage = Element.RightPage?.TopContentPage;
			await Task.Delay(400);
			_scheduledLeftPageTrack = false;

			if (!IsBinded)
				return;
			if (oldLeftPage != _leftPage)
				return;
			if (oldRightPage != Element.RightPage?.TopContentPage)
				return;
			Element.Splitter.On = false;
		}
	}
}
