/*
 * Wraps an ObservableCollection of document pages behind IDocumentPagesCollection, passing list
 * operations straight through. It re-raises the inner collection's change notifications with this
 * wrapper as the sender, and the Readonly flag is fixed at construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Services
{
    public class DocumentPagesCollection : IDocumentPagesCollection
    {
		public DocumentPagesCollection()
		{
			_items = new ObservableCollection<IDocumentPage>();
			_items.CollectionChanged += OnItemsCollectionChanged;
		}

		/// <summary>
		/// Pages are added after the parameterless constructor has hooked the inner event, but no
		/// outside handler can be attached yet, so these additions notify nobody. A null sequence
		/// gives an empty collection.
		/// </summary>
		public DocumentPagesCollection(IEnumerable<IDocumentPage> items, bool read_only = false) : this()
		{
			Readonly = read_only;
			if (items == null)
			{
				return;
			}
			foreach (IDocumentPage item in items)
			{
				_items.Add(item);
			}
		}

		/// <summary>
		/// Only the sender changes; the inner collection's event arguments are passed on unchanged.
		/// </summary>
		void OnItemsCollectionChanged(Object sender, NotifyCollectionChangedEventArgs e)
		{
			CollectionChanged?.Invoke(this, e);
		}

		public IDocumentPage this[int index] => _items[index];
		public int Count => _items.Count;
		public bool Readonly { get; }

		public event NotifyCollectionChangedEventHandler CollectionChanged;

		public void Add(IDocumentPage page)
		{
			_items.Add(page);
		}

		public IEnumerator<IDocumentPage> GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		public void Insert(Int32 index, IDocumentPage page)
		{
			_items.Insert(index, page);
		}

		public Boolean Remove(IDocumentPage page)
		{
			return _items.Remove(page);
		}

		public void RemoveAt(Int32 index)
		{
			_items.RemoveAt(index);
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _items.GetEnumerator();
		}

		public Int32 IndexOf(IDocumentPage page)
		{
			return _items.IndexOf(page);
		}

		private readonly ObservableCollection<IDocumentPage> _items;
	}
}
