/*
 * Each page owns one manager bound to it, and every operation is resolved relative to that owner
 * by finding its enclosing SandwichNavigationPage and CyrirenNavigationPage. Most operations first
 * trim the stacks with PopToPage, so nothing remains above the owner in depth or to the right of
 * its sandwich, and then push the new page. Methods that need a sandwich throw
 * InvalidOperationException when none is found, while ShowPageAfter, Close and ShowPageInsteadOf
 * return quietly or report false. Close works by calling the internal MakeTopOnDepthStack and
 * MakeLastOnHorizontalStack helpers on the managers of neighbouring pages.
 */
using System;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Moves pages in two nested stacks: SandwichNavigationPage stacks pages in depth,
    /// CyrirenNavigationPage lays sandwiches side by side.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class NavigationManager
    {
        private readonly Page _owner;

        internal NavigationManager(Page owner)
        {
            _owner = owner;
        }

        /// <summary>
        /// Opens the page deeper in the owner's sandwich: pages above the owner and sandwiches to
        /// the right of it are removed first, so the new page sits directly over the owner.
        /// </summary>
        public void ShowPageOver(Page page)
        {
            var sandwichNavigationPage = _owner.FindParent<SandwichNavigationPage>();

            if (sandwichNavigationPage == null)
            {
                throw new InvalidOperationException();
            }

            sandwichNavigationPage.PopToPage(_owner);

            var cyrirenNavigationPage = _owner.FindParent<CyrirenNavigationPage>();

            if (cyrirenNavigationPage != null)
            {
                cyrirenNavigationPage.PopToPage(sandwichNavigationPage);
            }

            sandwichNavigationPage.PushPage(page);
        }

        /// <summary>
        /// Ignores the owner: each call pushes a fresh horizontal stack onto the root page content
        /// and places the page in it.
        /// </summary>
        public void ShowPageOverRoot(Page page)
        {
            RootPage rootPage = Application.Current.RootPage;
            CyrirenNavigationPage cyrirenNavigationPage = new CyrirenNavigationPage();
            rootPage.Content.PushPage(cyrirenNavigationPage);
            cyrirenNavigationPage.PushPage(page);
        }

        /// <summary>
        /// Opens the page as the next column. The owner may itself be a sandwich; otherwise its
        /// enclosing sandwich is used, and every column to the right of it is dropped before the
        /// push.
        /// </summary>
        public void ShowPageAfter(Page page)
        {
            var cyrirenNavigationPage = _owner.FindParent<CyrirenNavigationPage>();

            if (cyrirenNavigationPage == null)
                return;

            var sandwichNavigationPage = _owner as SandwichNavigationPage;

            if (sandwichNavigationPage == null)
                sandwichNavigationPage = _owner.FindParent<SandwichNavigationPage>();

            if (sandwichNavigationPage == null)
                return;

            cyrirenNavigationPage.PopToPage(sandwichNavigationPage);
            cyrirenNavigationPage.PushPage(page);
        }

        /// <summary>
        /// Replaces the owner in its sandwich. Example: with depth stack [A, B, C] and owner B, the
        /// stack is popped to A and the new page is pushed, giving [A, new]; with owner A,
        /// ReplaceRootPage is used instead.
        /// </summary>
        public void ShowPageInstead(Page page)
        {
            var sandwichNavigationPage = _owner.FindParent<SandwichNavigationPage>();

            if (sandwichNavigationPage == null)
            {
                throw new InvalidOperationException();
            }

            var parentCyrirenNavigationPage = _owner.FindParent<CyrirenNavigationPage>();

            if (parentCyrirenNavigationPage != null)
            {
                parentCyrirenNavigationPage.PopToPage(sandwichNavigationPage);
            }

            var ownerIndex = sandwichNavigationPage.NavigationStack.IndexOf(_owner);

            if (ownerIndex == 0)
            {
                sandwichNavigationPage.ReplaceRootPage(page);
            }
            else
            {
                sandwichNavigationPage.PopToPage(sandwichNavigationPage.NavigationStack[ownerIndex - 1]);
                sandwichNavigationPage.PushPage(page);
            }
        }

        /// <summary>
        /// Pops everything above the owner in its sandwich, and throws when the owner is not inside
        /// one.
        /// </summary>
        internal void MakeTopOnDepthStack()
        {
            var sandwichNavigationPage = _owner.FindParent<SandwichNavigationPage>();

            if (sandwichNavigationPage == null)
            {
                throw new InvalidOperationException();
            }

            sandwichNavigationPage.PopToPage(_owner);
        }

        /// <summary>
        /// Pops every column to the right of the owner in the horizontal stack; the owner is
        /// expected to be a column itself.
        /// </summary>
        internal void MakeLastOnHorizontalStack()
        {
            var cyrirenNavigationPage = _owner.FindParent<CyrirenNavigationPage>();

            if (cyrirenNavigationPage == null)
            {
                throw new InvalidOperationException();
            }

            cyrirenNavigationPage.PopToPage(_owner);
        }

        /// <summary>
        /// If the owner is not the root of its sandwich, the previous page becomes the top, which
        /// drops the owner and anything above it, and the columns to the right of the sandwich are
        /// closed. If the owner is the root, the sandwich is emptied and the previous column is
        /// made last, which drops this sandwich; a sandwich in the first column stays in place,
        /// only emptied.
        /// </summary>
        internal void Close()
        {
            var sandwichNavigationPage = _owner.FindParent<SandwichNavigationPage>();

            if (sandwichNavigationPage == null)
            {
                return;
            }

            var cyrirenNavigationPage = sandwichNavigationPage.FindParent<CyrirenNavigationPage>();

            var indexInSandwich = sandwichNavigationPage.NavigationStack.IndexOf(_owner);

            if (indexInSandwich < 0)
            {
                return;
            }

            if (indexInSandwich > 0)
            {
                sandwichNavigationPage.NavigationStack[indexInSandwich - 1].Navigation.MakeTopOnDepthStack();

                if (cyrirenNavigationPage != null)
                {
                    sandwichNavigationPage.Navigation.MakeLastOnHorizontalStack();
                }
            }
            else
            {
                sandwichNavigationPage.PopToPage(null);

                if (cyrirenNavigationPage != null)
                {
                    var indexInCyriren = cyrirenNavigationPage.NavigationStack.IndexOf(sandwichNavigationPage);
                    if (indexInCyriren > 0)
                    {
                        cyrirenNavigationPage.NavigationStack[indexInCyriren - 1].Navigation.MakeLastOnHorizontalStack();
                    }
                }
            }
        }

        /// <summary>
        /// Only a view form opening an edit form stacks in depth; every other combination opens a
        /// new column.
        /// </summary>
        public void ShowPage(Page page)
        {
            if (_owner is ViewFormPage && page is EditFormPage)
            {
                ShowPageOver(page);
            }
            else
            {
                ShowPageAfter(page);
            }
        }

        /// <summary>
        /// Swaps the column to the right of the owner's sandwich for pageToShow, but only if that
        /// column is a sandwich containing insteadOfPage. Example: with columns [S1, S2], the owner
        /// in S1 and insteadOfPage in S2, the stack is popped to S1, pageToShow is pushed and true
        /// is returned.
        /// </summary>
        public bool ShowPageInsteadOf(Page pageToShow, Page insteadOfPage)
        {
            var cyrirenNavigationPage = _owner.FindParent<CyrirenNavigationPage>();

            if (cyrirenNavigationPage == null)
                return false;

            var sandwichNavigationPage = _owner as SandwichNavigationPage;

            if (sandwichNavigationPage == null)
                sandwichNavigationPage = _owner.FindParent<SandwichNavigationPage>();

            if (sandwichNavigationPage == null)
                return false;

            var sandwichNavigationPageIndex = cyrirenNavigationPage.NavigationStack.IndexOf(sandwichNavigationPage);

            if (sandwichNavigationPageIndex < 0)
                return false;

            if (sandwichNavigationPageIndex == cyrirenNavigationPage.RightPages.Count - 1)
                return false;

            var nextSandwichNavigationPage = cyrirenNavigationPage.NavigationStack[sandwichNavigationPageIndex + 1] as SandwichNavigationPage;

            if (nextSandwichNavigationPage == null)
                return false;

            if (nextSandwichNavigationPage.NavigationStack.IndexOf(insteadOfPage) < 0)
                return false;

            cyrirenNavigationPage.PopToPage(sandwichNavigationPage);
            cyrirenNavigationPage.PushPage(pageToShow);
            return true;
        }
    }
}
