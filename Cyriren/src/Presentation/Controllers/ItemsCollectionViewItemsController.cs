/*
 * Keeps a collection editor's Objects list in step with the models of the items shown in its items
 * view. Bind subscribes to every current item's PropertyChanged and tracks the Items collection,
 * so adds, removes and resets move those subscriptions. When an item's Model changes, the matching
 * slot in Objects is written again. The private _items list mirrors the subscribed items, so
 * Unbind and Reset detach exactly those handlers.
 */
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers
{
	internal class ItemsCollectionViewItemsController : ElementController<CollectionEditor>
	{
		protected override void Bind()
		{
			Track (Element.ItemsView.Items, UpdateSubscribtions);
			_items.AddRange (Element.ItemsView.Items);
			foreach (var item in _items)
				item.PropertyChanged += OnItemModelChanged;
		}

		protected override void Unbind ()
		{
			foreach (var item in _items)
				item.PropertyChanged -= OnItemModelChanged;
			base.Unbind ();
		}

		void UpdateSubscribtions(NotifyCollectionChangedEventArgs e)
		{
			// A Reset carries no old or new item lists, so all handlers are detached and the list
			// is rebuilt from the current Items.
			if (e.Action == NotifyCollectionChangedAction.Reset)
			{
				foreach (var item in _items)
					item.PropertyChanged -= OnItemModelChanged;
				_items.Clear ();
				_items.AddRange (Element.ItemsView.Items);
				foreach (var item in _items)
					item.PropertyChanged += OnItemModelChanged;
				
			}
			else
			{
				if (e.OldItems != null)
					foreach (Item item in e.OldItems)
					{
						item.PropertyChanged -= OnItemModelChanged;
						_items.Remove (item);
					}

				if (e.NewItems != null)
					foreach (Item item in e.NewItems)
					{
						item.PropertyChanged += OnItemModelChanged;
						_items.Add (item);
					}
			}

		}

		void OnItemModelChanged(object sender, PropertyChangedEventArgs e)
		{
			var item = sender as Item;
			if (e.PropertyName != nameof(Item.Model))
				return;
			// The lookup uses the new model; if it is not already in Objects, nothing is written.
			var index = Element.Objects.IndexOf (item.Model);
			if (index >= 0)
				Element.Objects[index] = item.Model;
		}

		List<Item> _items = new List<Item>();
	}
}
