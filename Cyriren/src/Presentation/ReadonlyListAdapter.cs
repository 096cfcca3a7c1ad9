/*
 * Typed read-only view over a list of objects obtained anew through a delegate on every access, so
 * it follows whatever list the delegate currently returns.
 */
using System;
using System.Collections.Generic;

namespace Cyriren.Presentation;

internal class ReadonlyListAdapter<T> : IReadOnlyList<T>
{
    private readonly Func<IReadOnlyList<object>> _getObjects;

    public ReadonlyListAdapter(Func<IReadOnlyList<object>> getObjects)
    {
        _getObjects = getObjects;
    }

    /// <summary>
    /// Casts on each read; an item of another type throws.
    /// </summary>
    public T this[int index] => (T)_getObjects()[index];

    public int Count => _getObjects().Count;

    public IEnumerator<T> GetEnumerator()
    {
        // The list is fetched once per enumeration, at its start.
        foreach (var obj in _getObjects())
        {
            yield return (T)obj;
        }
    }

    System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }
}
