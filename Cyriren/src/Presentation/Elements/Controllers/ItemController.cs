/*
 * Makes a hit on an item either count as a hit on a transparent wrapping item or select the item
 * in its nearest ItemsView.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    internal sealed class ItemController : Controller<Item>
    {
        protected override void Start()
        {
            this.Element.Hit += OnInteraction;
        }

        protected override void Finish()
        {
            this.Element.Hit -= OnInteraction;

            base.Finish();
        }

        private void OnInteraction(object sender, EventArgs e)
        {
            // An item inside a wrapper transparent for it (a tree row) is hit as that wrapper.
            if (Element.FindParent<Item>() is { TransparentForChildItem: true } wrapper)
            {
                wrapper.EmulateHit();
                return;
            }

            // Hitting an item that is already selected, or not selectable, changes nothing, so a
            // second hit does not deselect.
            if (Element.Selectable && !Element.Selected)
            {
                ItemsView itemsView = Element.FindParent<ItemsView>();

                if (itemsView != null)
                    itemsView.SelectedItem = Element;
            }
        }
    }
}
