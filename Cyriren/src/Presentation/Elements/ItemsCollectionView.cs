/*
 * Collection view that builds items from arbitrary models through registered builders.
 * RegisterItemBuilder adds a builder once, re-sorts all builders with the IPrioritySolver service
 * and raises ItemBuildersChanged. BuildItem takes the first non-null item in that order, falls
 * back to a SimpleItem using SimpleItemFormatter unless allowNull is set, and fills in the model
 * if the builder left it null. IsLoadingPage starts or stops the busy indicator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cyriren.Utils;

namespace Cyriren.Presentation.Elements
{
	internal class ItemsCollectionView : CollectionView
	{
		public DataSource DataSource { get; set; }

		public event Action ItemBuildersChanged;
		public void RegisterItemBuilder<MODEL>(Func<MODEL, Item<MODEL>> buildItemDelegate)
		{
			var builder = new ItemBuilder<MODEL>(buildItemDelegate);
			// Duplicates are detected through ItemBuilder.Equals.
			if (_itemBuilders.Any(x => x.Equals(builder)))
				return;

			_itemBuilders.Add(builder);

			_itemBuilders = new List<ItemBuilder>(Service<IPrioritySolver>.GetInstance().Sort(_itemBuilders));
			ItemBuildersChanged?.Invoke();
		}

		public Item BuildItem(object model, bool allowNull = false)
		{
			var item = CreateItem (model, allowNull);
			if (item == null)
				return null;
			if (item.Model == null)
				item.Model = model;
			return item;
		}

		Item CreateItem(object model, bool allowNull)
		{
			Item item = null;
			foreach (var builder in _itemBuilders)
			{
				item = builder.BuildItem (model);
				if (item != null)
					break;
			}
			if (item == null && !allowNull)
			{
				return new SimpleItem(model)
				{
					Formatter = SimpleItemFormatter,
				};
			}
			return item;
		}

		public Func<object, string> SimpleItemFormatter { get; set; }

		/// <summary>
		/// The no-op default lets callers invoke it without a null check.
		/// </summary>
		public Action RefreshItems { get; set; } = () => { };

		public bool IsLoadingPage
		{
			get
			{
				return _isLoadingPage;
			}
			set
			{
				if (value == _isLoadingPage)
					return;
				_isLoadingPage = value;
				if (_isLoadingPage)
					LoadPageBusyIndicator.StartLoad ();
				else
					LoadPageBusyIndicator.StopLoad ();
				FirePropertyChanged (nameof(IsLoadingPage));
			}
		}
		public ActivityIndicator LoadPageBusyIndicator { get; } = new ActivityIndicator();

		List<ItemBuilder> _itemBuilders = new List<ItemBuilder>();

		bool _isLoadingPage;
	}
}
