/*
 * Shows the view's empty content while its item list is empty and hides it otherwise, rechecking
 * whenever the items change.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

internal class ItemsViewEmptyContoller : Controller<ItemsView> {

    private static readonly string EMPTY = nameof(EMPTY);

    protected override void Start() {
        Track(Element.Items, UpdateNoItemsVisibility);
        // Applies the initial state, since tracking only reacts to later changes.
        UpdateVisibility();
    }

    void UpdateVisibility() { Element.EmptyContent.ShowIfTrueOrHide(Element.Items.Count == 0, EMPTY); }

    void UpdateNoItemsVisibility(IReadOnlyCollection<CollectionChange> changes) { UpdateVisibility(); }
}
