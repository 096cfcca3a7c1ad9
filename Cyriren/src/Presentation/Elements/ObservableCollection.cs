/*
 * Shows an ObservableCollection of SOURCE as a typed list of TARGET, a subtype of SOURCE, without
 * copying it. Reads cast each item to TARGET, and writes go straight to the wrapped collection. A
 * null collection argument is replaced by a new empty one. Change notices are passed on lazily:
 * the wrapper subscribes to the inner collection when its first handler is added and unsubscribes
 * when the last is removed. Each inner event is sent again with this wrapper as sender.
 */
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;

namespace Cyriren.Presentation.Elements
{
  public class ObservableCollection<SOURCE, TARGET> :
    IObservableCollection<TARGET>
    where TARGET : SOURCE
  {
    private readonly ObservableCollection<SOURCE> _items;
    private NotifyCollectionChangedEventHandler _collectionChanged;

    public ObservableCollection(ObservableCollection<SOURCE> items)
    {
      // The fallback means a null argument yields an empty list that no one else holds, instead of
      // members that would fail on null.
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
      // The cast throws InvalidCastException if the inner list holds a SOURCE item that is not a
      // TARGET, for example one added to the inner collection directly.
      get { return (TARGET)_items[index]; }
    }

    public int Count
    {
      get { return _items.Count; }
    }

    public bool IsReadOnly
    {
      get { return false; }
    }

    TARGET IList<TARGET>.this[int index]
    {
      get
      {
        return (TARGET)_items[index];
      }

      set
      {
        // A TARGET is always a SOURCE, so writes need no cast.
        _items[index] = value;
      }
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

    public int IndexOf(TARGET item)
    {
      return _items.IndexOf(item);
    }

    public void Insert(int index, TARGET item)
    {
      _items.Insert(index, item);
    }

    public void RemoveAt(int index)
    {
      _items.RemoveAt(index);
    }

    public void Add(TARGET item)
    {
      _items.Add(item);
    }

    public void Clear()
    {
      _items.Clear();
    }

    public bool Contains(TARGET item)
    {
      return _items.Contains(item);
    }

    public void CopyTo(TARGET[] array, int arrayIndex)
    {
      // Copies Count items starting at arrayIndex. Example: copying 3 items into a length-4 array
      // at index 2 writes slots 2 and 3, then throws IndexOutOfRangeException on the third item.
      for (var i = 0; i < _items.Count; i++)
        array[arrayIndex + i] = (TARGET)_items[i];
    }

    public bool Remove(TARGET item)
    {
      return _items.Remove(item);
    }
  }
}
