/*
 * Adds, replaces and compares list contents. When the target is a BatchObservableCollection, each
 * bulk change is bracketed by BeginUpdate and EndUpdate so that all the adds fall inside one
 * update.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using Cyriren.Presentation.Elements;

namespace System;

[ EditorBrowsable( EditorBrowsableState.Never ) ]
public static class CollectionExtensionMethods
{
    public static void AddRange<T>( this ObservableCollection<T> self, params T[] items )
    {
        // A null items array is a no-op rather than an error.
        if( items == null )
            return;

        // For a plain ObservableCollection the cast yields null, so there is no batching and each
        // Add raises its own change notification.
        var batch = self as BatchObservableCollection<T>;
        batch?.BeginUpdate();

        try
        {
            foreach( T item in items )
            {
                self.Add( item );
            }
        }
        finally
        {
            // The finally block runs EndUpdate even if an Add or the enumeration throws, so the
            // batch is not left open.
            batch?.EndUpdate();
        }
    }

    public static void AddRange<T>( this List<T> self, params T[] items )
    {
        if( items == null )
            return;

        foreach( T item in items )
        {
            self.Add( item );
        }
    }

    public static void AddRange<T>( this ObservableCollection<T> self, IEnumerable<T> items )
    {
        if( items == null )
            return;

        var batch = self as BatchObservableCollection<T>;
        batch?.BeginUpdate();

        try
        {
            foreach( var item in items )
            {
                self.Add( item );
            }
        }
        finally
        {
            batch?.EndUpdate();
        }
    }

    public static void ReplaceItems<T>( this ObservableCollection<T> self, IEnumerable<T> items )
    {
        // A null sequence leaves the collection untouched; it is not cleared.
        if( items == null )
            return;

        var batch = self as BatchObservableCollection<T>;
        batch?.BeginUpdate();

        try
        {
            self.Clear();

            foreach( var item in items )
            {
                self.Add( item );
            }
        }
        finally
        {
            batch?.EndUpdate();
        }
    }

    public static bool ListEqual<T>( this IReadOnlyList<T> self, IReadOnlyList<T> other )
    {
        // Two null lists count as equal. Items are compared with object.Equals in index order, so
        // element order matters.
        if( self == null && other == null )
            return true;

        if( self == null || other == null )
            return false;

        if( self.Count != other.Count )
            return false;

        for( int i = 0; i < self.Count; i++ )
        {
            if( !Equals( self[i], other[i] ) )
                return false;
        }

        return true;
    }
}
