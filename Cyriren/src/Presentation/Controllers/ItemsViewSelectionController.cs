/*
 * Keeps selection exclusive within a form page: when this items view gets a selected item, every
 * other IItemsView under the nearest FormPage has its selection cleared. Binds only under an
 * IItemsView parent and starts with no selection.
 */
namespace Cyriren.Presentation.Controllers
{
    using System.Linq.Expressions;
    using Cyriren.Presentation.Elements;
    using Cyriren.Presentation.Elements.Internal;

    class ItemsViewSelectionController : ElementController<ItemsView>
    {
        protected override bool CanBind => Element.Parent is IItemsView;

        protected override void Bind()
        {
            Track(()=> Element.SelectedItem, UpdateSelection);

            Element.SelectedItem = null;
        }

        void UpdateSelection()
        {
            if (Element.SelectedItem == null)
                return;

            var page = Element.FindParent<FormPage>();

            if (page == null)
                return;

            foreach(var child in page.FindChildren<IItemsView>())
            {
                if(child.ItemsView!=Element)
                    child.ItemsView.SelectedItem = null;
            }
        }
    }
}
