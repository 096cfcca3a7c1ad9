/*
 * Swaps the displayed content of a TabSelectorPage. When Content changes, the previous page is
 * told to disappear and finish, the enclosing CyrirenNavigationPage is popped back to the branch
 * holding this selector, and the new page appears. The empty-content placeholder follows the same
 * property.
 */
using System;

namespace Cyriren.Presentation.Controllers
{
    using Elements;

    internal sealed class TabSelectorPageController : Controller<TabSelectorPage>
    {
        private ContentPage _oldContent;

        protected override void Start()
        {
            InvokeAndTrack(() => Element.Content, UpdateContent);
            InvokeAndTrack(() => Element.Content, UpdateEmptyContentVisibility); 
        }

        protected override void Finish()
        {
            if (_oldContent != null)
                _oldContent = null;
            base.Finish();
        }

        private void UpdateContent()
        {
            // Repeated notifications for the same page return here, so the visible page is not
            // finished while it is still shown.
            if (_oldContent == Element.Content)
            {
                return;
            }
            _oldContent?.Disappear();
            _oldContent?.Finish();
            _oldContent = Element.Content;
            // Popping happens before Appear, so pages stacked above this selector's branch are
            // removed before the new content shows.
            PopToElementPage();
            Element.Content?.Appear();
        }

        private void PopToElementPage()
        {
            if (Element.Parent == null)
                return;

            // Walks up to the direct child of the nearest CyrirenNavigationPage and pops to it; no
            // parent returns, no such ancestor throws.
            Page pageForPop = Element;

            Element parent = Element.Parent;
            while (parent != null && !(parent is CyrirenNavigationPage))
            {
                pageForPop = parent as Page;
                parent = parent.Parent; 
            }

            if (parent is CyrirenNavigationPage navigationPage)
            {
                navigationPage.PopToPage(pageForPop);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        private void UpdateEmptyContentVisibility()
        {
            // The placeholder is visible exactly when Content is null.
            Element.EmptyContent.ShowIfTrueOrHide(Element.Content == null, "Empty");
        }
    }
}
