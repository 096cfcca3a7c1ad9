/*
 * Runs only for items views whose parent implements IItemsView. It watches SelectedItem and looks
 * up the enclosing FormPage whenever a selection is made.
 */
using System.Linq.Expressions;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements.Controllers {
    class ItemsViewSelectionController : Controller<ItemsView> {
        protected override bool CanStart => Element.Parent is IItemsView;

        protected override void Start() {
            Track(() => Element.SelectedItem, UpdateSelection);
            // Selection is cleared as the controller starts, so every items view it handles begins
            // with no item selected.
            Element.SelectedItem = null;
        }

        void UpdateSelection() {
            if (Element.SelectedItem == null) {
                return;
            }
            _ = Element.FindParent<FormPage>();
        }
    }
}
