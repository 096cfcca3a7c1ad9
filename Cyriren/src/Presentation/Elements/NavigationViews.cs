/*
 * Two navigation stacks for a split screen. CyrirenNavigationPage keeps SandwichNavigationPage
 * entries, wrapping other pages on push or root replacement, and after each stack change sets
 * LeftPage to the first entry and RightPages to the last one or two. Each SandwichNavigationPage
 * is a plain stack that shows only its top page. Appear and Disappear cascade from each stack to
 * the pages it shows.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System;
using System.Collections.Specialized;

namespace Cyriren.Presentation.Elements
{
    internal sealed class CyrirenNavigationPage : BaseNavigationPage
    {
        public CyrirenNavigationPage() : this(null)
        {
        }

        public CyrirenNavigationPage(SandwichNavigationPage root) : base(root)
        {
            // Every later change to the stack refreshes LeftPage and RightPages through this
            // handler.
            NavigationStack.CollectionChanged += OnInternalChildrenCollectionChanged;

            // Assigns the backing field directly, so construction raises no LeftPage change
            // notification.
            _leftPage = root;
        }

        void OnInternalChildrenCollectionChanged(object sender, NotifyCollectionChangedEventArgs notifyCollectionChangedEventArgs)
        {
            LeftPage = NavigationStack.FirstOrDefault() as SandwichNavigationPage;

            RightPages.Clear();

            var count = NavigationStack.Count;
            // RightPages stays empty while the stack holds one entry or none.
            if (count <= 1)
                return;

            // Example: with 4 entries Skip(2) yields entries 2 and 3; with 2 entries Skip(1)
            // yields entry 1 only, so the root is never on the right.
            var rightElementsCount = count > 2 ? 2 : 1;

            var rightPages = NavigationStack
                .Skip(Math.Max(0, count - rightElementsCount))
                .Select(x => x as SandwichNavigationPage);

            RightPages.AddRange(rightPages);
        }

        SandwichNavigationPage _leftPage;
        public SandwichNavigationPage LeftPage
        {
            get => _leftPage;
            private set
            {
                if (_leftPage == value)
                    return;

                _leftPage = value;
                FirePropertyChanged(nameof(LeftPage));
            }
        }

        ObservableCollection<SandwichNavigationPage> _rightPages = [];
        public ObservableCollection<SandwichNavigationPage> RightPages
        {
            get => _rightPages;
            private set
            {
                if (_rightPages == value)
                    return;

                _rightPages = value;
                FirePropertyChanged(nameof(RightPages));
            }
        }

        public override void PushPage(Page page)
        {
            if (page is not SandwichNavigationPage)
                page = new SandwichNavigationPage(page);

            Push(page);
        }

        public override void PopToPage(Page page)
        {
            // A plain page is resolved to its enclosing sandwich; if the result is not on the
            // stack, the index is negative and nothing is popped.
            if (page is not SandwichNavigationPage)
                page = page.FindParent<SandwichNavigationPage>();

            var pageIndex = NavigationStack.IndexOf(page);

            if (pageIndex < 0)
                return;

            // Pops until the target is on top; the Pop override below never removes the root.
            while (NavigationStack.Count > pageIndex + 1)
                Pop();
        }

        public override void ReplaceRootPage(Page page)
        {
            if (page is not SandwichNavigationPage)
                page = new SandwichNavigationPage(page);

            ReplaceRoot(page);
        }

        protected override void PushPageCore(Page page)
        {
            base.PushPageCore(page);

            // Hides entries 1 through Count-3 and leaves the root and the two newest untouched.
            // Example: with 5 entries, 1 and 2 disappear while 0, 3 and 4 are left as they are.
            for (var i = 1; i < NavigationStack.Count - 2; i++)
                NavigationStack[i].Disappear();
        }

        protected override void PopPageCore()
        {
            base.PopPageCore();

            const int minimumCount = 1;
            const int numberAppear = 2;

            // Re-shows up to the two newest remaining entries, never index 0. Example: with 3
            // entries left, 2 and 1 appear; with 1 left, none do.
            for (var i = 0; i < numberAppear; i++)
            {
                var index = NavigationStack.Count - 1 - i;

                if (index < minimumCount)
                    break;

                NavigationStack[index].Appear();
            }
        }

        protected override Page Pop()
        {
            // Keeps the root; null tells the caller nothing was removed.
            if (NavigationStack.Count == 1)
                return null;

            return base.Pop();
        }

        internal override void Appear()
        {
            base.Appear();

            // The stack appears before the pages it shows; Disappear runs the same steps in
            // reverse order.
            LeftPage?.Appear();
            RightPages.ForEach(x => x.Appear());
        }

        internal override void Disappear()
        {
            RightPages.ForEach(x => x.Disappear());
            LeftPage?.Disappear();

            base.Disappear();
        }
    }

    internal sealed class SandwichNavigationPage : BaseNavigationPage
    {
        public SandwichNavigationPage(Page rootPage) : base(rootPage)
        {
        }

        public Page TopPage => NavigationStack.Count > 0 ? NavigationStack[NavigationStack.Count - 1] : null;

        /// <summary>
        /// Null unless the top entry is a ContentPage, including when the stack is empty.
        /// </summary>
        public ContentPage TopContentPage => TopPage switch
        {
            null => null,
            ContentPage page => page,
            _ => null,
        };

        public override void PushPage(Page page) => Push(page);

        public override void PopToPage(Page page)
        {
            if (page is null)
            {
                // A null target pops every entry; unlike the outer stack, this class adds no guard
                // for the root.
                while (NavigationStack.Count > 0)
                    Pop();

                return;
            }

            if (NavigationStack.IndexOf(page) < 0)
                return;

            while (NavigationStack[NavigationStack.Count - 1] != page)
                Pop();
        }

        public override void ReplaceRootPage(Page targetPage) => ReplaceRoot(targetPage);

        protected override void PushPageCore(Page page)
        {
            base.PushPageCore(page);

            // Only the new top is left visible, then TopPage and TopContentPage bindings are
            // refreshed.
            for (var i = 0; i < NavigationStack.Count - 1; i++)
                NavigationStack[i].Disappear();

            FirePropertyChanged(nameof(TopPage));
            FirePropertyChanged(nameof(TopContentPage));
        }

        protected override void PopPageCore()
        {
            base.PopPageCore();

            // The page uncovered by the pop becomes visible again.
            if (NavigationStack.Count > 0)
                NavigationStack[NavigationStack.Count - 1].Appear();

            FirePropertyChanged(nameof(TopPage));
            FirePropertyChanged(nameof(TopContentPage));
        }

        internal override void Appear()
        {
            base.Appear();

            TopPage?.Appear();
        }

        internal override void Disappear()
        {
            TopPage?.Disappear();

            base.Disappear();
        }
    }
}
