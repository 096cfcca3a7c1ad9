/*
 * Drives the application bar's Back button for a navigation page: its visibility follows the stack
 * size, and a click cancels open edit forms on the right page before popping back to the left
 * page.
 */
using System;
using System.Linq;
using Cyriren;
using System.Linq.Expressions;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;
using Cyriren.Presentation.ControllerBinders;

namespace Cyriren.Presentation.Controllers
{
	class CyrirenNavigationBackButtonController : ElementController<CyrirenNavigationPage>
	{
		protected override void Bind()
		{
			Track(Element.NavigationStack, UpdateBackButtonVisibility);
			// The Back button belongs to the shared application bar, so the handler must be
			// removed in Unbind or clicks would keep reaching this controller.
			Application.Current.Bar.Back.Click += OnBackClicked;
			UpdateBackButtonVisibility();
			Element.Disappeared += OnDisappeared;
		}

		protected override void Unbind()
		{
			Application.Current.Bar.Back.Click -= OnBackClicked;
			Element.Disappeared -= OnDisappeared;
			base.Unbind();
		}
		
		private void OnDisappeared(object sender, EventArgs e)
		{
			var stack = Application.Current.RootPage.Content.NavigationStack;
		}

		private void UpdateBackButtonVisibility()
		{
			// The button is hidden while the stack holds fewer than three pages and shown at three
			// or more.
			Application.Current.Bar.Back.HideIfTrueOrShow(Element.NavigationStack.Count < 3);
		}

		private void OnBackClicked(object sender, EventArgs e)
		{
			var rightPage = Element.RightPage;
			if (rightPage != null)
				for (var i = rightPage.NavigationStack.Count - 1; i >= 0; i--)
				{
					var page = rightPage.NavigationStack[i];
					if (page is EditFormPage editFormPage)
						((IExecutable)editFormPage.CancelButton).Execute();
				}

			Element.PopToPage(Element.LeftPage);
		}
	}
}
