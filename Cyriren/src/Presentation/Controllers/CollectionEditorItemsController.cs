/*
 * Keeps the editor's Objects in step with its items by listening to PropertyChanged on every Item
 * in the items view. When an item's Model changes, the entry in Objects that equals the new model
 * is replaced by it. The tracked list is rebuilt in full on Reset and otherwise adjusted from
 * OldItems and NewItems.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers{
	class CollectionEditorItemsController : Controller<CollectionEditor>{

		protected override void Start(){
			Track(Element.ItemsView.Items, UpdateSubscribtions);
			_items.AddRange(Element.ItemsView.Items);
			foreach(var item in _items){
				item.PropertyChanged += OnItemModelChanged;
			}
		}

		protected override void Finish(){
			foreach(var item in _items){
				item.PropertyChanged -= OnItemModelChanged;
			}
			base.Finish();
		}

		private readonly List<Item> _items = [];

		private void UpdateSubscribtions(NotifyCollectionChangedEventArgs e){
			if(e.Action == NotifyCollectionChangedAction.Reset){
				foreach(var item in _items){
					item.PropertyChanged -= OnItemModelChanged;
				}
				_items.Clear();
				_items.AddRange(Element.ItemsView.Items);
				foreach(var item in _items){
					item.PropertyChanged += OnItemModelChanged;
				}
			}else{
				if(e.OldItems != null){
					foreach(Item item in e.OldItems){
						item.PropertyChanged -= OnItemModelChanged;
						_items.Remove(item);
					}
				}
				if(e.NewItems != null){
					foreach(Item item in e.NewItems){
						item.PropertyChanged += OnItemModelChanged;
						_items.Add(item);
					}
				}
			}
		}

		private void OnItemModelChanged(Object sender, PropertyChangedEventArgs e){
			var item = sender as Item;
			if(e.PropertyName != nameof(Item.Model)){
				return;
			}
			// IndexOf compares by equality, so this replaces an equal entry with the new instance
			// and does nothing when no entry matches.
			var index = Element.Objects.IndexOf(item.Model);
			if(index >= 0){
				Element.Objects[index] = item.Model;
			}
		}

	}
}
