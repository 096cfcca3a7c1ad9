/*
 * Base element for lists of Item children: the observable Items collection, a label for the empty
 * case, a click handler, selection and the visible index set. Selection is stored only as an
 * index. SelectedItem and SelectedItemModel derive from it and route their setters through
 * SelectedItemIndex, which moves the Selected flag and notifies all three properties.
 * VisibleItemIndexes likewise keeps each item's Displayed flag in step with the visible set.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cyriren.Presentation.Elements
{
	internal abstract class CollectionView : ComplexElement
	{
		public Label EmptyCollectionLabel { get; } = new Label { Text = "Пусто", TextAlignment = TextAlignment.Center, Style = TextStyle.ExtraLarge };
	
		public CollectionView()
		{
			EmptyCollectionLabel.Parent = this;
			_items = new ObservableCollection<Item>();
			RegisterChildrenCollection(_items);
			// The default can be replaced by assigning ItemClickDelegate.
			ItemClickDelegate = DefaultItemClick;
		}

		public void DefaultItemClick(Item item)
		{
			if (item.Selectable)
				SelectedItem = item;
			if (item.Clickable)
				item.ClickDelegate?.Invoke();
		}

		public ObservableCollection<Item> Items { get { return _items; } }

		public Action<Item> ItemClickDelegate { get; set; }

		public bool DisableSelection
		{
			get
			{
				return _disableSelection;
			}
			set
			{
				if (_disableSelection == value)
					return;
				_disableSelection = value;
				FirePropertyChanged(nameof(DisableSelection));
				// The SelectedItemIndex setter also forces null while this flag is true.
				if (_disableSelection)
					SelectedItemIndex = null;
			}
		}

		public object SelectedItemModel
		{
			get
			{
				return SelectedItem?.Model;
			}
			set
			{
				if (SelectedItemModel == value)
					return;
				
				if (value == null)
				{
					SelectedItemIndex = null;
					return;
				}

				// Models are compared with object ==, so by reference, and the first match wins; a
				// model not found clears the selection.
				var index = -1;
				for (var i = 0; i < Items.Count; ++i)
				{
					if (Items[i].Model == value)
					{
						index = i;
						break;
					}
				}
				if (index < 0)
				{
					SelectedItemIndex = null;
					return;
				}
				SelectedItemIndex = index;
			}
		}

		public Item SelectedItem
		{
			get
			{
				if (!(_selectedItemIndex.HasValue && _selectedItemIndex.Value >= 0))
					return null;

				// The stored index can outlive its item: index 3 with two items yields null
				// instead of throwing.
				if (Items.Count <= _selectedItemIndex.Value)
					return null;

				return Items[_selectedItemIndex.Value];
			}

			set
			{
				if (SelectedItem == value)
					return;
				
			
				// An item not in Items gives IndexOf -1, which is stored and makes SelectedItem
				// read as null.
				SelectedItemIndex = value == null ? (int?)null : Items.IndexOf(value);
			}
		}

		public int? SelectedItemIndex
		{
			get
			{
				return _selectedItemIndex;
			}
			set
			{
				value = DisableSelection ? null : value;
				var old = _selectedItemIndex;
				if (old == value)
					return;

				// The old item is unflagged before the index changes and the new one flagged
				// after.
				if (SelectedItem != null)
					SelectedItem.Selected = false;
				_selectedItemIndex = value;
				if (SelectedItem != null)
					SelectedItem.Selected = true;

				FirePropertyChanged(nameof(SelectedItemIndex));
				FirePropertyChanged(nameof(SelectedItem));
				FirePropertyChanged(nameof(SelectedItemModel));
			}
		}

		bool IsSameVisibleItems(int[] newIndexes)
		{
			// Null and empty both mean no visible items, matching the null the setter stores.
			if (newIndexes == null || newIndexes.Length == 0)
				return _visibleItemIndexes == null;

			if (_visibleItemIndexes == null)
				return false;

			if (_visibleItemIndexes.Length != newIndexes.Length)
				return false;

			for (var i = 0; i < _visibleItemIndexes.Length; ++i)
			{
				if (_visibleItemIndexes[i] != newIndexes[i])
					return false;
			}
			return true;
		}

		public int[] VisibleItemIndexes
		{
			get
			{
				if (_visibleItemIndexes == null)
				{
					return _emptySelection;
				}
				return _visibleItemIndexes;
			}
			internal set
			{
				if (IsSameVisibleItems(value))
					return;
				var newValue = value ?? _emptySelection;
			
				// Old indexes missing from the new set lose Displayed; with old {1,2,5}, new {2,3}
				// and four items, item 1 goes false, item 2 stays true, then 5 stops the loop.
				for (var i = 0; i < VisibleItemIndexes.Length; ++i)
				{
					var itemIndex = VisibleItemIndexes[i];
					if (Items.Count <= itemIndex)
						break;
					Items[itemIndex].Displayed = newValue.Contains(itemIndex);
				}

				if (value == null || value.Length == 0)
					value = null;
				_visibleItemIndexes = value;

				for (var i = 0; i < VisibleItemIndexes.Length; ++i)
				{
					var itemIndex = VisibleItemIndexes[i];
					Items[itemIndex].Displayed = true;
				}

				FirePropertyChanged("VisibleItemIndexes");
			}
		}
		static readonly int[] _emptySelection = new int[0];
		int? _selectedItemIndex;
		int[] _visibleItemIndexes;
		ObservableCollection<Item> _items;
		bool _disableSelection;
	}
}
