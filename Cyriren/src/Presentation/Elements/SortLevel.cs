/*
 * Describes one sort option by an optional menu name, a direction and an untyped item comparison.
 * Equality and hashing use only Direction and Name and ignore the comparer.
 */
using System;

namespace Cyriren.Presentation.Elements;

public sealed class SortLevel
{ 
    internal SortLevel()
    {
    }

    /// <summary>
    /// Имя вида сортировки (появляется в меню сортировки, если это имя указано).
    /// </summary>
    public string Name
    {
        get;
        internal set;
    }
    public SortDirection Direction
    {
        get;
        internal set;
    }

    internal Func<object, object, int> CompareItemsDelegate { get; set; }

    public override bool Equals(object obj)
    {
        if (!(obj is SortLevel other))
        {
            return false;
        }
        return other.Direction == Direction && other.Name == Name;
    }

    public override int GetHashCode()
    {
        // A fixed fallback string replaces a null Name so that such levels still hash
        // consistently.
        return Direction.GetHashCode() ^ (Name ?? "asdas").GetHashCode();
    }
}
