/*
 * A container control whose children are exactly the badges in Items; Add, Remove, Clear and the
 * indexer just forward to that collection.
 */
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements;

public class BadgeList : Control
{
    internal sealed override bool IsContainer => true;

    public ObservableCollection<Badge> Items { get; } = new();

    public BadgeList()
    {
        // Items is registered as the children collection, so added badges become children.
        AttachChildrenCollection(Items);
    }

    public void Add(Badge badge)
    {
        Items.Add(badge);
    }

    public void Remove(Badge badge)
    {
        // Removing a badge that is not in the list does nothing, since the returned false is
        // discarded.
        Items.Remove(badge);
    }

    public void Clear()
    {
        Items.Clear();
    }

    public Badge this[int index] => Items[index];
    public int Count => Items.Count;
}
