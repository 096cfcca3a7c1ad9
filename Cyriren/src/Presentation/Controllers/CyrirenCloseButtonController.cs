/*
 * Manages the close button on the top page of each sandwich page in a CyrirenNavigationPage. The
 * navigation stack is mirrored into _sandwiches, and changes to that mirror subscribe or
 * unsubscribe each sandwich's own stack. A change in one of those stacks hides the affected pages'
 * buttons and then rebuilds the buttons on every sandwich. A pressed button first runs the
 * RootPage close confirmation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Collections.Specialized;


using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers
{
    class CyrirenCloseButtonController : Controller<CyrirenNavigationPage>
    {
        protected override void Start()
        {
            Track(_sandwiches, OnSandwichesChanged);
            Track(Element.NavigationStack, OnCyrirenStackChanged);
            // Called without args, the handler rebuilds _sandwiches from the whole stack rather
            // than applying a delta, which seeds the state after both collections are tracked.
            OnCyrirenStackChanged();
        }

        /// <summary>
        /// With args, only removed and added items are replayed, so a Reset event, which carries
        /// neither list, changes nothing here.
        /// </summary>
        private void OnCyrirenStackChanged(NotifyCollectionChangedEventArgs args = null)
        {
            if (args is null)
            {
                _sandwiches.Clear();
                _sandwiches.AddRange(Element.NavigationStack.Select(x => x as SandwichNavigationPage));
                return;
            }

            args.OldItems?.Cast<SandwichNavigationPage>().ForEach(x =>
            {
                _sandwiches.Remove(x);
            });
            args.NewItems?.Cast<SandwichNavigationPage>().ForEach(x =>
            {
                _sandwiches.Add(x);
            });
        }


        /// <summary>
        /// Each new sandwich is also fed to OnSandwichStackChanged with null args, so all its pages
        /// start hidden before the buttons are rebuilt.
        /// </summary>
        private void OnSandwichesChanged(NotifyCollectionChangedEventArgs args)
        {
            args.OldItems?.Cast<SandwichNavigationPage>().ForEach(x =>
            {
                x.NavigationStack.CollectionChanged -= OnSandwichStackChanged;
            });
            args.NewItems?.Cast<SandwichNavigationPage>().ForEach(x =>
            {
                x.NavigationStack.CollectionChanged += OnSandwichStackChanged;
                OnSandwichStackChanged(x.NavigationStack, null);
            });
        }

        /// <summary>
        /// Both removed and added pages are hidden and cleared; UpdateCloseButtons then shows the
        /// button again only on top pages where it still applies.
        /// </summary>
        private void OnSandwichStackChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            ObservableCollection<Page> stack = (ObservableCollection<Page>)sender;

            if (e is null)
            {
                stack.ForEach(x =>
                {
                    HideAndCleanAction(GetCloseButton(x));
                });
            }
            else
            {
                e.OldItems?.Cast<Page>().ForEach(x =>
                {
                    HideAndCleanAction(GetCloseButton(x));
                });
                e.NewItems?.Cast<Page>().ForEach(x =>
                {
                    HideAndCleanAction(GetCloseButton(x));
                });
            }

            UpdateCloseButtons();
        }

        /// <summary>
        /// A sandwich's top page gets a close button when its stack holds more than one page, when
        /// the sandwich is Element.RightPages[1], or when the top page is an EditFormPage. For
        /// example, stack [A, B] shows it on B. Otherwise that button is left as it is.
        /// </summary>
        private void UpdateCloseButtons()
        {
            SandwichNavigationPage secondRight = Element.RightPages.Count > 1 ? Element.RightPages[1] : null;

            foreach (SandwichNavigationPage sandwich in _sandwiches)
            {
                bool isSecondRight = secondRight != null && sandwich == secondRight;
                Page topPage = sandwich.TopPage;
                EditFormPage editFormPage = sandwich.TopPage as EditFormPage;

                if (topPage == null)
                    continue;

                if (sandwich.NavigationStack.Count > 1 || isSecondRight || editFormPage != null)
                {
                    PageHeaderPanel header = GetHeader(topPage);
                    header.CloseButton.Hidden = false;
                    // A one-page sandwich is popped to nothing, and the previous sandwich, if any,
                    // becomes last on the horizontal stack. Otherwise the page below topPage
                    // becomes top, and the sandwich becomes last horizontally; for example,
                    // closing C in [A, B, C] makes B top.
                    Action close = () =>
                    {
                        if (editFormPage != null)
                        {
                            editFormPage.CancelDelegate?.Invoke();
                        }

                        int sandwichIndex = Element.NavigationStack.IndexOf(sandwich);
                        if (sandwich.NavigationStack.Count == 1)
                        {
                            sandwich.PopToPage(null);
                            if (sandwichIndex > 0)
                            {
                                Element.NavigationStack[sandwichIndex - 1].Navigation.MakeLastOnHorizontalStack();
                            }
                        }
                        else
                        {
                            int topIndex = sandwich.NavigationStack.IndexOf(topPage);
                            sandwich.NavigationStack[topIndex - 1].Navigation.MakeTopOnDepthStack();
                            sandwich.Navigation.MakeLastOnHorizontalStack();
                        }
                    };
                    // The closing pages confirm first; the page closes only when the user agrees.
                    header.CloseButton.ActionDelegate = () =>
                    {
                        // The task from RunAsync is discarded, so the click handler does not wait
                        // for the confirmation.
                        var root = Element.FindParent<RootPage>();
                        _ = root.CloseConfirmation.RunAsync(root, () => PageCloseConfirmationCoordinator.ForClose(Element, sandwich, topPage), close);
                    };
                }
            }
        }

        private Button GetCloseButton(Page page)
        {
            return GetHeader(page)?.CloseButton;
        }

        /// <summary>
        /// Pages of neither type give null; the TabSelectorPage check runs last, so it decides the
        /// header if both match.
        /// </summary>
        private PageHeaderPanel GetHeader(Page page)
        {
            PageHeaderPanel header = null;
            if (page is ContentPage contentPage)
            {
                header = contentPage.PageHeader;
            }
            if (page is TabSelectorPage tabSelectorPage)
            {
                header = tabSelectorPage.Header;
            }
            return header;
        }

        /// <summary>
        /// Dropping the delegate keeps a hidden button from running a close action built for an
        /// earlier state.
        /// </summary>
        private void HideAndCleanAction(Button button)
        {
            if (button == null)
                return;

            button.Hidden = true;
            button.ActionDelegate = null;
        }

        protected override void Finish()
        {
            _sandwiches.ForEach(x =>
            {
                x.NavigationStack.CollectionChanged -= OnSandwichStackChanged;
                x.NavigationStack.ForEach(page =>
                {
                    HideAndCleanAction(GetCloseButton(page));
                });
            });
            base.Finish();
        }

        ObservableCollection<SandwichNavigationPage> _sandwiches = new ObservableCollection<SandwichNavigationPage>();
    }
}
