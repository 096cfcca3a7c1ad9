/*
 * A container for a single Item. Assigning an item clears the old item's Parent and sets the new
 * one's Parent to this container. The container is hidden while no item is set, which includes the
 * state right after construction.
 */
namespace Cyriren.Presentation.Elements
{
	internal class ItemContainer : Container
	{
		private Item _item;

		public ItemContainer()
		{
			this.SetVisibility(Visibility.Hidden, "no item");
		}

		public Item Item
		{
			get => this._item;
			set
			{
				if (this._item == value) return;
				if (this._item != null)
				{
					this._item.Parent = null;
				}
				this._item = value;
				if (this._item != null)
				{
					this._item.Parent = this;
				}
				this.FirePropertyChanged(nameof(Item));
				this.HideIfTrueOrShow(this._item == null, "no item");
			}
		}
	}
}
