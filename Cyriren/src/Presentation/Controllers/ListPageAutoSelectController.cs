/*
 * Auto-selects the first selectable item of a list page. This happens when the page is, or sits
 * under, the root of its CyrirenNavigationPage stack on a wide screen with AutoSelectFirstItem
 * set, or while a model is selected. The rule is computed on activation, parent, width and flag
 * changes; activation and parent changes are ignored once a navigation page has been found. Item
 * changes reapply it through a UI-thread update coalesced by _scheduled, and an existing selection
 * is never replaced.
 */
namespace Cyriren.Presentation.Controllers
{
    using System.Linq;
    using System.Linq.Expressions;
    using Cyriren.Presentation.Elements;

    class ListPageAutoSelectController : ElementController<ListPage>
    {
        bool _autoSelect = false;
        /// <summary>
        /// Set once a CyrirenNavigationPage ancestor was found; width and flag changes still
        /// recompute afterwards.
        /// </summary>
        bool _updated = false;
        /// <summary>
        /// True while SelectedModel is non-null, which keeps auto-select on after any selection.
        /// </summary>
        bool _wasSelected = false;
        volatile bool _scheduled;

        bool AutoSelect => _autoSelect || _wasSelected;

        protected override void Bind()
        {
            Track(() => Element.Active, OnActiveChanged);

            Track(() => Element.Parent, OnParentChanged);

            // Width is tracked only if a root page exists at bind time.
            if (Application.Current.RootPage != null)
                Track(() => Application.Current.RootPage.Width, UpdateAutoSelectBehaviour);

            Track(() => Element.AutoSelectFirstItem, UpdateAutoSelectBehaviour);

            Track(() => Element.SelectedModel, () => _wasSelected = Element.SelectedModel != null);

            Track(Element.ItemsView.Items, ScheduleUpdateSelection);

            UpdateAutoSelectBehaviour();
        }

        void OnActiveChanged()
        {
            if (_updated)
                return;

            UpdateAutoSelectBehaviour();
        }

        void OnParentChanged()
        {
            if (_updated)
                return;

            UpdateAutoSelectBehaviour();
        }

        void UpdateAutoSelectBehaviour()
        {
            if (!Element.Active)
                return;

            var parent = Element.Parent;

            // Stops at the first CyrirenNavigationPage or RootPage; reaching a RootPage, or no
            // ancestor, ends the update below.
            while (parent!=null && !(parent is CyrirenNavigationPage || parent is RootPage))
                parent = parent.Parent;

            var cyriren = parent as CyrirenNavigationPage;

            if (cyriren == null)
                return;


            _updated = true;

            // The first entry of the navigation stack is the page the list must be under.
            var stackRootPage = cyriren.NavigationStack[0];

            parent = Element;
            while (parent != null && parent != stackRootPage)
                parent = parent.Parent;


            // Auto-select only when the list is, or sits under, the stack's root page and the screen is
            // wide.
            _autoSelect = parent == stackRootPage && Application.Current.RootPage?.Width == ScreenWidth.Wide;


            if (!Element.AutoSelectFirstItem)
                _autoSelect = false;

            UpdateSelection();
        }

        void ScheduleUpdateSelection()
        {
            if (_scheduled)
                return;

            _scheduled = true;

            RunOnUIThread(() =>
            {
                _scheduled = false;
                UpdateSelection();
            });
        }

        void UpdateSelection()
        {
            if (!AutoSelect)
                return;

            // Only fills an empty selection, choosing the first item whose Selectable is true.
            if (Element.ItemsView.SelectedItem == null)
                Element.ItemsView.SelectedItem = Element.ItemsView.Items.FirstOrDefault(x => x.Selectable);
        }
    }
}
