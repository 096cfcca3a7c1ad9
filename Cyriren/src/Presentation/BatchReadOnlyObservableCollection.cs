/*
 * Read-only view over a BatchObservableCollection that re-raises its batch events, so holders of
 * the view still get batched changes.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation;

public class BatchReadOnlyObservableCollection<T> : ReadOnlyObservableCollection<T>, IBatchNotifyCollectionChanged
{
    public BatchReadOnlyObservableCollection(BatchObservableCollection<T> list) : base(list)
    {
        list.BatchCollectionChanged += OnBatchCollectionChanged;
    }

    public event BatchChangesEventHandler BatchCollectionChanged;

    private void OnBatchCollectionChanged(object sender, BatchNotifyCollectionChangedEventArgs e)
    {
        // Same args object passed on; only the sender becomes this view.
        BatchCollectionChanged?.Invoke(this, e);
    }
}
