/*
 * Collects a typed comparison for MODEL together with a name and direction. Build turns them into
 * a SortLevel and rejects a missing comparer.
 */
using System;
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class SortLevelConfigurator<MODEL>
{
    internal SortLevelConfigurator()
    {
    }

    public string Name { get; set; }
    public SortDirection Direction { get; set; }

    public Func<MODEL, MODEL, int> CompareItemsDelegate { get; set; }

    internal SortLevel Build()
    {
        if(CompareItemsDelegate == null) throw new ArgumentNullException(nameof(CompareItemsDelegate));
        return new SortLevel()
        {
            Name = Name,
            Direction = Direction,
            CompareItemsDelegate = BuildDelegate(),
        };
    }

    private Func<object, object, int> BuildDelegate()
    {
        if (CompareItemsDelegate == null) return null;
        var compare = CompareItemsDelegate;
        return (x, y) =>
        {
            // Casts both arguments to MODEL before calling the typed comparer, so arguments that
            // are not MODEL make the cast throw.
            return compare((MODEL)x, (MODEL)y);
        };
    }
}
