/*
 * Opens a navigation button's page as the root page of the CyrirenNavigationPage at the bottom of
 * the root stack. This happens when the button is selected at bind time, when Navigate is called,
 * or when it is clicked while already selected; a first click only sets Selected.
 */
using System;
using Cyriren;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.ControllerBinders;

namespace Cyriren.Presentation.Controllers
{
	internal sealed class NavigationButtonController: ElementController<NavigationButton>
	{
		/// <summary>
		/// Add buttons are handled by their own controller.
		/// </summary>
		protected override bool CanBind => !(Element is NavigationPanelAddButton);
		protected override void Bind()	
		{
			Element.Click += OnItemClick;
			if(Element.Selected)ShowButtonPage();
			Element.Navigate = ShowButtonPage;
		}

		protected override void Unbind()
		{
			Element.Click -= OnItemClick;
			Element.Navigate = null;
			base.Unbind();
		}

		private void ShowButtonPage()
		{
			var rootPage = Application.Current.RootPage;

			// Without a delegate, or when it returns null, a placeholder EmptyPage titled with the
			// button text is shown.
			var page = Element.CreatePageDelegate?.Invoke() ?? new EmptyPage { Title = Element.Text, Text = "В РАЗРАБОТКЕ" };
			if (page == null) return;

			// Pops the root content back to its first page, and replaces that page's root only if
			// it is a CyrirenNavigationPage.
			if(rootPage.Content.NavigationStack.Count > 0) rootPage.Content.PopToPage(rootPage.Content.NavigationStack[0]);
			if (rootPage.Content.NavigationStack[0] is not CyrirenNavigationPage cyriren) return;
			cyriren.ReplaceRootPage(page);

		}

		private void OnItemClick(object sender, EventArgs e)
		{
			((Element.Parent as NavigationPanel).ExpandButton).On = false;
			if (!Element.Selected) Element.Selected = true;
			else ShowButtonPage();
		}
	}
}
