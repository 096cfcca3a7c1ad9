/*
 * Carries the ordered change list of one batched collection update to BatchCollectionChanged
 * handlers.
 */
using System;
using System.Collections.Generic;

namespace Cyriren.Presentation;

public class BatchNotifyCollectionChangedEventArgs : EventArgs
{
    public BatchNotifyCollectionChangedEventArgs(IReadOnlyList<CollectionChange> changes)
    {
        Changes = changes;
    }

    public IReadOnlyList<CollectionChange> Changes { get; }
}
