/*
 * An indexable list of document pages that raises collection change notifications, with a Readonly
 * flag alongside its add, insert and remove operations.
 */
using System.Collections.Generic;
using System.Collections.Specialized;

namespace Cyriren.Presentation.Services;

public interface IDocumentPagesCollection: IEnumerable<IDocumentPage>, INotifyCollectionChanged
{
    bool Readonly { get; }

    int Count { get; }
    IDocumentPage this[int index] { get; }

    void Add(IDocumentPage page);
    void Insert(int index, IDocumentPage page);

    bool Remove(IDocumentPage page);
    void RemoveAt(int index);
    int IndexOf(IDocumentPage page);
}
