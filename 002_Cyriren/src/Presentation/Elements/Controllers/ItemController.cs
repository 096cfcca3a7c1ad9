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
            // Hitting an item already selected or not selectable leaves the selection unchanged.
            if (Element.Selectable && !Element.Selected)
            {
                ItemsView itemsView = Element.FindParent<ItemsView>();

                // An item outside any ItemsView cannot be selected this way.
                if (itemsView != null)
                    itemsView.SelectedItem = Element;
            }
        }
    }
}
