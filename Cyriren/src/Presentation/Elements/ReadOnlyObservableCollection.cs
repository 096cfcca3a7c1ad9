/*
 * Read-only form of the typed wrapper: shows an ObservableCollection of SOURCE as TARGET items by
 * index, count and enumeration. Each item is cast on read, and there is no way to change the list.
 * A null argument becomes an empty collection. Change notices are passed on only while at least
 * one handler is attached, with this wrapper as sender.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Cyriren.Presentation.Elements
{
  public class ReadOnlyObservableCollection<SOURCE, TARGET> :
    IReadOnlyObservableCollection<TARGET>
    where TARGET : SOURCE
  {
    private readonly ObservableCollection<SOURCE> _items;
    private NotifyCollectionChangedEventHandler _collectionChanged;

    public ReadOnlyObservableCollection(ObservableCollection<SOURCE> items)
    {
      _items = items ?? new ObservableCollection<SOURCE>();
    }

    private void Subscribe()
    {
      _items.CollectionChanged += OnItemsCollectionChanged;
    }

    private void Unsubscribe()
    {
      _items.CollectionChanged -= OnItemsCollectionChanged;
    }

    private void OnItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      _collectionChanged?.Invoke(this, e);
    }

    public TARGET this[int index]
    {
      // Throws InvalidCastException for an inner item that is not a TARGET.
      get { return (TARGET)_items[index]; }
    }

    public int Count
    {
      get { return _items.Count; }
    }

    public event NotifyCollectionChangedEventHandler CollectionChanged
    {
      add
      {
        // Subscribing only for the first handler means the inner collection holds one reference to
        // this wrapper, however many handlers attach.
        if (_collectionChanged == null)
        {
          Subscribe();
        }
        _collectionChanged += value;
      }
      remove
      {
        _collectionChanged -= value;
        // Once the last handler is gone the inner subscription is dropped, so the inner collection
        // no longer refers to this wrapper.
        if (_collectionChanged == null)
        {
          Unsubscribe();
        }
      }
    }

    public IEnumerator<TARGET> GetEnumerator()
    {
      foreach (var item in _items)
        yield return (TARGET)item;
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      // The non-generic enumerator yields the inner items uncast.
      return _items.GetEnumerator();
    }
  }
}
