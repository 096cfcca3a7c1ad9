/*
 * Shows EmptyContent exactly when the view has no items, checked again on each change to the Items
 * collection. The list of changes is ignored and only the current count matters.
 */
namespace Cyriren.Presentation.Controllers
{
	/// <summary>
	/// Handles visibility of EmptyContent in ItemsView's TileLayout and ItemList.
	/// </summary>
	class ItemsViewEmptyController : Controller<Cyriren.Presentation.Elements.ItemsView>
	{
		static readonly string EMPTY = nameof(EMPTY);

		protected override void Start()
		{
			Track(Element.Items, UpdateNoItemsVisibility);

			UpdateVisibility();
		}

		void UpdateVisibility()
		{
			Element.EmptyContent.ShowIfTrueOrHide(Element.Items.Count == 0, EMPTY);
		}

		void UpdateNoItemsVisibility(System.Collections.Generic.IReadOnlyCollection<Cyriren.Presentation.CollectionChange> changes)
		{
			UpdateVisibility();
		}
	}
}
