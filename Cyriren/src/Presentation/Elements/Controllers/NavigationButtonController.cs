/*
 * Turns a navigation button's hit into a main navigation switch. The switch runs only after close
 * confirmation. Selecting an unselected button relies on the panel controller calling Navigate,
 * which is ShowButtonPage. ShowButtonPage pops the root content to its first page and replaces
 * that page's root with the button's page, or an EmptyPage titled with the button text.
 */
using System;

namespace Cyriren.Presentation.Elements.Controllers
{
	internal sealed class NavigationButtonController : Controller<NavigationButton>
	{
		protected override void Start()
		{
			Element.Hit += OnInteraction;

			// A button that is already selected at start shows its page at once.
			if (Element.Selected)
				ShowButtonPage();

			Element.Navigate = ShowButtonPage;
		}

		protected override void Finish()
		{
			Element.Hit -= OnInteraction;
			Element.Navigate = null;
			base.Finish();
		}

		private void ShowButtonPage()
		{
			RootPage rootPage = Application.Current.RootPage;

			Page page = Element.CreatePageDelegate?.Invoke();

			if (page == null)
			{
				page = new EmptyPage
				{
					Title = Element.Text
				};
			}

			// Everything above the first stack entry is popped before the root page is replaced.
			if (rootPage.Content.NavigationStack.Count > 0)
				rootPage.Content.PopToPage(rootPage.Content.NavigationStack[0]);

			CyrirenNavigationPage cyrirenNavigationPage = rootPage.Content.NavigationStack[0] as CyrirenNavigationPage;

			if (cyrirenNavigationPage == null)
				return;

			DeselectAllApplicationBarButtons();
			cyrirenNavigationPage.ReplaceRootPage(page);
		}

		private void DeselectAllApplicationBarButtons()
		{
			foreach (Element item in Application.Current.Bar.RightItems)
			{
				var appBarButton = item as ApplicationBarButton;

				if (appBarButton == null)
					continue;

				appBarButton.Selected = false;
			}
		}

		private void OnInteraction(object sender, EventArgs e)
		{
			// A switch closes the pages shown, so it runs only once their closing is confirmed.
			RootPage rootPage = Application.Current.RootPage;
			_ = rootPage.CloseConfirmation.RunAsync(rootPage, () => PageCloseConfirmationCoordinator.ForMainNavigation(rootPage), Switch);
		}

		private void Switch()
		{
			// An unselected button only becomes selected, and its page is shown through Navigate
			// by the panel controller. A repeated hit on the selected button re-shows its page.
			if (!Element.Selected)
			{
				Element.Selected = true;
				return;
			}

			ShowButtonPage();
		}
	}
}
