/*
 * Opens an add button's page as a new CyrirenNavigationPage pushed over the root content, and pops
 * it away once its stack shrinks back to one page. A click only sets Selected, and navigation
 * comes through the Navigate delegate. _cyriren holds the pushed page while it is shown; its
 * handlers are detached and the field is cleared when it disappears. ScheduleClose merges stack
 * changes into one check 100 ms later.
 */
using System;
using System.Threading.Tasks;
using System.Collections.Specialized;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.ControllerBinders;

namespace Cyriren.Presentation.Controllers
{
	internal sealed class NavigationPanelAddButtonController : ElementController<NavigationPanelAddButton>
	{
		CyrirenNavigationPage _cyriren;
		bool _scheduled;

		protected override void Bind()
		{
			Element.Click += OnItemClick;

			Track(() => Element.Hidden, UpdateVisibility);
			UpdateVisibility();

			if (Element.Selected) ShowButtonPage();
			Element.Navigate = ShowButtonPage;
		}

		protected override void Unbind()
		{
			Element.Click -= OnItemClick;
			Element.Navigate = null;
			base.Unbind();
		}

		void UpdateVisibility() => Element.HideIfTrueOrShow(Element.Hidden, "hidden property");

		private void ShowButtonPage()
		{
			var rootPage = Application.Current.RootPage;

			var page = Element.CreatePageDelegate?.Invoke() ?? new EmptyPage { Title = Element.Text, Text = "В РАЗРАБОТКЕ" };
			if (page == null)
				return;

			// Each call wraps the page in a new SandwichNavigationPage inside a new
			// CyrirenNavigationPage.
			_cyriren = new CyrirenNavigationPage(new SandwichNavigationPage(page));
			rootPage.Content.PushPage(_cyriren);
			_cyriren.NavigationStack.CollectionChanged += OnCyrirenNavigationStackChanged;
			_cyriren.Disappeared += OnCyrirenDisappeared;
		}

		private void OnCyrirenNavigationStackChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			ScheduleClose();
		}

		private async void ScheduleClose()
		{
			if (_scheduled)
				return;
			_scheduled = true;
			await Task.Delay(100);
			_scheduled = false;
			// _cyriren is null once the pushed page has disappeared, so a late check does nothing.
			if (!IsBinded || _cyriren == null)
				return;
			// A count of one means only the initial page is left, so the whole pushed page is
			// removed.
			if (_cyriren.NavigationStack.Count == 1)
			{
				Application.Current.RootPage.Content.PopToPage(Application.Current.RootPage.Content.NavigationStack[0]);
				// Deselecting lets the panel controller reselect the button that was selected
				// before the add button.
				Element.Selected = false;
			}
		}

		private void OnCyrirenDisappeared(object sender, EventArgs args)
		{
			_cyriren.NavigationStack.CollectionChanged -= OnCyrirenNavigationStackChanged;
			_cyriren.Disappeared -= OnCyrirenDisappeared;
			_cyriren = null;
		}

		private void OnItemClick(object sender, EventArgs e)
		{
			((Element.Parent as NavigationPanel).ExpandButton).On = false;
			Element.Selected = true;
		}
	}
}
