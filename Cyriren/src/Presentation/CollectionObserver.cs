/*
 * Forwards PropertyChanged from each item of an observable collection to one handler and keeps up
 * as items are added, removed, replaced or reset. Bind attaches to the collection and its current
 * items, and Unbind detaches everything. A list of subscribed items lets Unbind undo exactly what
 * was attached.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Cyriren.Presentation;

class CollectionObserver
{
	public CollectionObserver(INotifyCollectionChanged collection, PropertyChangedEventHandler eventHandler)
	{
		_collection = collection;
		_eventHandler = eventHandler;
		Bind();
	}

	private void SubscribeOnPropertyChanged(object item)
	{
		// Items that do not implement INotifyPropertyChanged are skipped and not tracked. An item
		// present twice is attached and tracked twice, and each removal undoes one of those.
		if (item is INotifyPropertyChanged nitifyItem)
		{
			nitifyItem.PropertyChanged += _eventHandler;
			_subscribedItems.Add(item);
		}
	}

	private void UnsubscribePropertyChanged(object item)
	{
		if (item is INotifyPropertyChanged nitifyItem)
		{
			nitifyItem.PropertyChanged -= _eventHandler;
			_subscribedItems.Remove(item);
		}
	}

	private void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
	{
		// Move has no case. The moved items simply keep their subscriptions.
		switch (e.Action)
		{
			case NotifyCollectionChangedAction.Add:
			case NotifyCollectionChangedAction.Remove:
			case NotifyCollectionChangedAction.Replace:
				if (e.OldItems != null)
					foreach (object removedItem in e.OldItems)
						UnsubscribePropertyChanged(removedItem);

				if (e.NewItems != null)
					foreach (object newItem in e.NewItems)
						SubscribeOnPropertyChanged(newItem);
				break;
			// After a reset the old items are not in the event, so the tracked items are unsubscribed
			// and the current items are subscribed again.
			case NotifyCollectionChangedAction.Reset:
				Unbind();
				Bind();
				break;
		}
	}

	private void Bind()
	{
		_collection.CollectionChanged += OnCollectionChanged;

		if (!(_collection is IEnumerable collection))
			return;

		foreach (object item in collection)
		{
			SubscribeOnPropertyChanged(item);
		}
	}

	public void Unbind()
	{
		_collection.CollectionChanged -= OnCollectionChanged;

		// Iterates a copy, because UnsubscribePropertyChanged removes from the list and changing a
		// List during foreach throws.
		foreach (object item in _subscribedItems.ToArray())
		{
			UnsubscribePropertyChanged(item);
		}
	}

	public INotifyCollectionChanged Collection => _collection;

	private INotifyCollectionChanged _collection;
	private PropertyChangedEventHandler _eventHandler;
	private readonly List<object> _subscribedItems = new List<object>();
}
