/*
 * When this view gets a non-null selection, every other items view under the same FormPage has its
 * selection cleared. Binding happens only when the parent is an IItemsView, and it starts with no
 * selection.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Controllers
{
	internal class ItemsCollectionViewSelectionController : ElementController<ItemsCollectionView>
	{
		protected override bool CanBind
		{
			get
			{
				return Element.Parent is IItemsView;
			}
		}

		protected override void Bind()
		{
			Track(() => Element.SelectedItem, UpdateSelection);
			Element.SelectedItem = null;
		}

		void UpdateSelection()
		{
			if (Element.SelectedItem == null)
				return;
			var page = Element.FindParent<FormPage> ();
			if (page == null)
				return;

			foreach (var itemsView in page.FindChildren<IItemsView>())
			{
				if (itemsView.ItemsView != Element)
					itemsView.ItemsView.SelectedItem = null;
			}
		}
	}
}
