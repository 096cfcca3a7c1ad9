/*
 * An ObservableCollection that also records each mutation as CollectionChange entries and raises
 * them together through BatchCollectionChanged, alongside its usual per-item notifications. Every
 * mutating override runs between BeginUpdate and EndUpdate, which share a nesting counter and a
 * pending change list; only the outermost EndUpdate raises the event. Callers can wrap many
 * mutations in their own BeginUpdate/EndUpdate pair so that listeners get one batch instead of one
 * event per item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Cyriren.Presentation;

public class BatchObservableCollection<T> : ObservableCollection<T>, IBatchNotifyCollectionChanged
{
    /// <summary>
    /// Pending changes; null outside an update, created by the first BeginUpdate and handed to
    /// listeners at the outermost EndUpdate.
    /// </summary>
    private List<CollectionChange> _changes;
    /// <summary>
    /// Nesting depth of open updates; the batch is raised only when it drops back to zero.
    /// </summary>
    private int _update;

    public BatchObservableCollection()
    {
    }

    public BatchObservableCollection(List<T> items) : base(items)
    {
    }

    public BatchObservableCollection(IEnumerable<T> items) : base(items)
    {
    }

    public event BatchChangesEventHandler BatchCollectionChanged;

    protected override void ClearItems()
    {
        var changes = BeginUpdateItems();
        try
        {
            base.ClearItems();
            changes.Add(CollectionChange.Clear);
        }
        finally
        {
            EndUpdate();
        }
    }

    protected override void InsertItem(int index, T item)
    {
        var changes = BeginUpdateItems();
        try
        {
            base.InsertItem(index, item);
            changes.Add(CollectionChange.Insert(index, item));
        }
        finally
        {
            EndUpdate();
        }
    }

    protected override void RemoveItem(int index)
    {
        var changes = BeginUpdateItems();
        try
        {
            // Read before removal so that the record can carry the removed item.
            var item = this[index];
            base.RemoveItem(index);
            changes.Add(CollectionChange.Remove(index, item));
        }
        finally
        {
            EndUpdate();
        }
    }

    protected override void SetItem(int index, T item)
    {
        var changes = BeginUpdateItems();
        try
        {
            var prevItem = this[index];
            base.SetItem(index, item);
            // A replacement is recorded as removing the old item and inserting the new one at the
            // same index.
            changes.Add(CollectionChange.Remove(index, prevItem));
            changes.Add(CollectionChange.Insert(index, item));
        }
        finally
        {
            EndUpdate();
        }
    }

    protected override void MoveItem(int oldIndex, int newIndex)
    {
        var changes = BeginUpdateItems();
        try
        {
            var item = this[oldIndex];
            base.MoveItem(oldIndex, newIndex);

            // Replaying in order reproduces the move: moving index 0 to 2 in [a,b,c] gives
            // Remove(0,a) to [b,c], then Insert(2,a) to [b,c,a].
            changes.Add(CollectionChange.Remove(oldIndex, item));
            changes.Add(CollectionChange.Insert(newIndex, item));
        }
        finally
        {
            EndUpdate();
        }
    }

    public void BeginUpdate()
    {
        _update += 1;
        _changes ??= new List<CollectionChange>();
    }

    private List<CollectionChange> BeginUpdateItems()
    {
        BeginUpdate();

        return _changes;
    }

    public void EndUpdate()
    {
        // An EndUpdate without a matching BeginUpdate throws instead of driving the counter
        // negative.
        if (_update == 0)
        {
            throw new InvalidOperationException("Collection is not in update mode");
        }

        _update -= 1;
        if (_update > 0)
        {
            return;
        }

        var changes = _changes;
        // Cleared before raising, so a handler that starts a new update collects into a fresh
        // list.
        _changes = null;
        // An update that made no mutation raises nothing.
        if (changes.Count > 0)
        {
            BatchCollectionChanged?.Invoke(this, new BatchNotifyCollectionChangedEventArgs(changes));
        }
    }
}
