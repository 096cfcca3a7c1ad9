/*
 * Holds a selector's item list. Registered builders turn model objects into items; they are tried
 * in priority order, and a text item is the fallback. Selection is stored only as an index, and
 * SelectedItem and SelectedItemModel are derived from it. Each selection change updates the items'
 * Selected flags and raises notifications for all three properties. VisibleItemIndexes keeps each
 * item's Displayed flag in step with the indexes reported as visible, and the busy, empty and
 * error views are children of this view.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyriren.Utils;
using Cyriren.Presentation.Elements.CommonItems;

namespace Cyriren.Presentation.Elements;

internal class ItemsView : Container
{
	private List<ItemBuilder> _itemBuilders = new List<ItemBuilder>();

	public IDataSource DataSource { get; set; }

	public event Action ItemBuildersChanged;

	public BatchObservableCollection<Item> Items { get; } = new();

	public Action RefreshItems { get; set; } = () => { };

	public ActivityIndicator LoadPageBusyIndicator { get; } = new ActivityIndicator();

	public EmptyView EmptyContent { get; } = new EmptyView();

	public ErrorView ErrorContent { get; } = new ErrorView();

	private int[] _visibleItemIndexes = [];

	public ItemsView()
	{
		DataSource = new ModernDataSource();
		LoadPageBusyIndicator.Parent = this;
		EmptyContent.Parent = this;
		ErrorContent.Parent = this;

		AttachChildrenCollection(this.Items);
		ItemClickDelegate = DefaultItemClick;
	}

	public void RegisterItemBuilder<MODEL>(Func<MODEL, Item<MODEL>> buildItemDelegate)
	{
		RegisterItemBuilder(new ItemBuilder<MODEL>(buildItemDelegate));
	}

	public void RegisterItemBuilder(Type modelType, Func<object, Item> buildItemDelegate)
	{
		RegisterItemBuilder(new ItemBuilder(modelType, buildItemDelegate));
	}

	private void RegisterItemBuilder(ItemBuilder builder)
	{
		// A builder equal to one already registered is ignored, so registering twice neither
		// duplicates nor re-sorts.
		if (_itemBuilders.Any(x => x.Equals(builder)))
			return;

		_itemBuilders.Add(builder);
		// The list is re-sorted after every addition, so CreateItem's first-match loop follows
		// priority, not registration order.
		_itemBuilders = Service<IPrioritySolver>.GetInstance().Sort(_itemBuilders).ToList();
		ItemBuildersChanged?.Invoke();
	}

	public Item BuildItem(object model)
	{
		var item = this.CreateItem(model);
		if (item == null)
			return null;
		// Builders may leave Model unset; it is filled in here so that selecting by model can find
		// the item.
		if (item.Model == null)
			item.Model = model;
		return item;
	}

	private Item CreateItem(object model)
	{
		Item item = null;
		foreach (var builder in _itemBuilders)
		{
			item = builder.BuildItem(model);
			if (item != null)
				return item;
		}

		// No builder accepted the model, so fall back to a plain text item rendered through
		// ConvertModelToStringDelegate.
		item = new TextItem<object>(model, ConvertModelToStringDelegate);
		return item;
	}

	public Func<object, string> ConvertModelToStringDelegate { get; set; }

	private bool _isLoadingPage;
	public bool IsLoadingPage
	{
		get => _isLoadingPage;
		set
		{
			if (value == _isLoadingPage)
				return;

			_isLoadingPage = value;

			if (_isLoadingPage)
				LoadPageBusyIndicator.StartLoad();
			else
				LoadPageBusyIndicator.StopLoad();

			FirePropertyChanged(nameof(IsLoadingPage));
		}
	}

	public void DefaultItemClick(Item item)
	{
		if (item.Selectable)
			SelectedItem = item;
		item.EmulateHit();
	}

	public Action<Item> ItemClickDelegate { get; set; }

	private bool _disableSelection;
	public bool DisableSelection
	{
		get => _disableSelection;
		set
		{
			if (_disableSelection == value)
				return;
			_disableSelection = value;
			this.FirePropertyChanged(nameof(this.DisableSelection));
			if (_disableSelection)
				this.SelectedItemIndex = null;
		}
	}

	public object SelectedItemModel
	{
		get => this.SelectedItem?.Model;
		set
		{
			if (this.SelectedItem?.Model == value)
				return;

			if (value == null)
			{
				this.SelectedItemIndex = null;
				return;
			}

			var index = -1;
			for (int i = 0; i < Items.Count; i++)
			{
				// Matching is by reference on object, so an equal but distinct model instance is
				// not found and the selection is cleared.
				if (Items[i].Model == value)
				{
					index = i;
					break;
				}
			}

			if (index < 0)
			{
				this.SelectedItemIndex = null;
				return;
			}

			this.SelectedItemIndex = index;
		}
	}
	public Item SelectedItem
	{
		// An out-of-range index reads as no selection; for example, index 5 with three items gives
		// null.
		get => this.SelectedItemIndex.HasValue && this.SelectedItemIndex.Value >= 0 && this.Items.Count > this.SelectedItemIndex.Value ? this.Items[this.SelectedItemIndex.Value] : null;
		set
		{
			if (SelectedItem == value)
				return;
			this.SelectedItemIndex = value != null ? this.Items.IndexOf(value) : null;
		}
	}

	private int? _selectedItemIndex = null;
	public int? SelectedItemIndex
	{
		get => _selectedItemIndex;
		set
		{
			// Negative indexes, such as the -1 IndexOf returns for an item not in the list, become
			// null, as does any index while selection is disabled.
			if (value.HasValue && value.Value < 0)
				value = null;

			if (this.DisableSelection)
				value = null;

			if (_selectedItemIndex == value)
				return;

			// The old item must be unmarked before the field changes, because SelectedItem reads
			// the field.
			if (this.SelectedItem != null)
				this.SelectedItem.Selected = false;

			_selectedItemIndex = value;

			if (this.SelectedItem != null)
				this.SelectedItem.Selected = true;

			this.FirePropertyChanged(nameof(this.SelectedItemIndex));
			this.FirePropertyChanged(nameof(this.SelectedItem));
			this.FirePropertyChanged(nameof(this.SelectedItemModel));
		}
	}

	private bool IsSameVisibleItems(int[] newIndexes)
	{
		if (newIndexes == null || !newIndexes.Any())
			return _visibleItemIndexes == null;

		if (_visibleItemIndexes == null)
			return false;

		if (_visibleItemIndexes.Length != newIndexes.Length)
			return false;

		for (int i = 0; i < _visibleItemIndexes.Length; i++)
		{
			if (_visibleItemIndexes[i] != newIndexes[i])
				return false;
		}

		return true;
	}

	public int[] VisibleItemIndexes
	{
		get => _visibleItemIndexes;
		internal set
		{
			if (IsSameVisibleItems(value))
				return;

			var newValue = value ?? Array.Empty<int>();

			// Old indexes are handled first: each keeps Displayed only if it is in the new set.
			// The loop stops at the first index past the end of Items.
			for (int i = 0; i < VisibleItemIndexes.Length; i++)
			{
				var itemIndex = VisibleItemIndexes[i];
				if (Items.Count <= itemIndex)
					break;
				Items[itemIndex].Displayed = newValue.Contains(itemIndex);
			}

			_visibleItemIndexes = newValue;

			// After the new set is stored, every index in it is marked displayed.
			for (int i = 0; i < VisibleItemIndexes.Length; i++)
			{
				var itemIndex = VisibleItemIndexes[i];
				Items[itemIndex].Displayed = true;
			}

			this.FirePropertyChanged(nameof(this.VisibleItemIndexes));
		}
	}
}
