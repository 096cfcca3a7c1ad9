/*
 * Turns a click on an item in the combo button's list into a hit on the button that item models;
 * other items are ignored.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal class ComboButtonSelectionController : Controller<ComboButton>
    {
        protected override void Start()
        {
            Element.ItemsView.ItemClickDelegate = OnItemClick;
        }

        private void OnItemClick(Item item)
        {
            if (item is not Item<ButtonBase> buttonItem) return;

            ((IInteractive)buttonItem.Model).Hit();
        }
    }
}
