/*
 * Shows the items view's empty-collection label while Items is null or empty and hides it under
 * the "Empty" key otherwise, rechecked on each Items change.
 */
namespace Cyriren.Presentation.Controllers
{
    using Cyriren.Presentation.Elements;

    class ItemsCollectionViewEmptyContoller : ElementController<ItemsView>
    {
        protected override void Bind()
        {
            Track(Element.Items, UpdateNoItemsVisibility);
            UpdateNoItemsVisibility();
        }

        void UpdateNoItemsVisibility()
        {
            Element.EmptyCollectionLabel.HideIfTrueOrShow(Element.Items != null && Element.Items.Count > 0, "Empty");
        }
    }
}
