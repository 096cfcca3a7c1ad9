/*
 * One replayable step of a batched update: a clear, or an insert or remove of an item at an index,
 * applied in order.
 */
namespace Cyriren.Presentation;

public class CollectionChange
{
    /// <summary>
    /// A single shared instance; Index is -1 and Item is null because a clear targets no position.
    /// </summary>
    internal static CollectionChange Clear { get; } = new CollectionChange
        { Type = CollectionChangeType.Clear, Index = -1, Item = null };

    internal static CollectionChange Insert(int index, object item)
    {
        return new CollectionChange
            { Type = CollectionChangeType.Insert, Index = index, Item = item };
    }

    internal static CollectionChange Remove(int index, object item)
    {
        return new CollectionChange
            { Type = CollectionChangeType.Remove, Index = index, Item = item };
    }

    public CollectionChangeType Type { get; init; }

    public int Index { get; init; }
    public object Item { get; init; }
}
