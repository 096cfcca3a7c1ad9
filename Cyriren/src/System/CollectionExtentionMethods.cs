/*
 * Extension helpers that fill lists and observable collections and compare read-only lists element
 * by element. When the target is a BatchObservableCollection, the fill methods place their adds
 * between BeginUpdate and EndUpdate; any other ObservableCollection gets one Add per item. A null
 * item source makes every fill method return without touching the collection.
 */
using Cyriren.Presentation;
using Cyriren.Presentation.Elements;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace System
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class CollectionExtentionMethods
    {
        /// <summary>
        /// Add range of items to <see cref="ObservableCollection{T}"/>
        /// </summary>
        /// <typeparam name="T">Type of collection elements</typeparam>
        /// <param name="self">Collection</param>
        /// <param name="items">Collection of items that should be added</param>
        public static void AddRange<T>(this ObservableCollection<T> self, params T[] items)
        {
            if (items == null)
            {
                return;
            }

            // For a plain ObservableCollection the cast yields null, the null-conditional calls
            // are skipped, and each Add raises its own change notification.
            var batch = self as BatchObservableCollection<T>;
            batch?.BeginUpdate();
            try
            {
                foreach (var item in items)
                {
                    self.Add(item);
                }
            }
            finally
            {
                // EndUpdate sits in finally, so it still runs when an Add throws; items added
                // before the exception stay in the collection.
                batch?.EndUpdate();
            }
        }

        /// <summary>
        /// List&lt;T&gt; already has an AddRange instance method for an IEnumerable, so this params
        /// form is reached when items are passed as separate arguments.
        /// </summary>
        public static void AddRange<T>(this List<T> self, params T[] items)
        {
            if (items == null)
            {
                return;
            }

            foreach (var item in items)
            {
                self.Add(item);
            }
        }

        public static void AddRange<T>(this ObservableCollection<T> self, IEnumerable<T> items)
        {
            if (items == null)
            {
                return;
            }

            var batch = self as BatchObservableCollection<T>;
            batch?.BeginUpdate();
            try
            {
                foreach (var item in items)
                {
                    self.Add(item);
                }
            }
            finally
            {
                batch?.EndUpdate();
            }
        }

        public static void ReplaceItems<T>(this ObservableCollection<T> self, IEnumerable<T> items)
        {
            // A null source returns before Clear, so the old contents stay instead of the
            // collection being emptied.
            if (items == null)
            {
                return;
            }

            var batch = self as BatchObservableCollection<T>;
            // Clear and all the adds run inside one BeginUpdate/EndUpdate pair.
            batch?.BeginUpdate();
            try
            {
                self.Clear();

                foreach (var item in items)
                {
                    self.Add(item);
                }
            }
            finally
            {
                batch?.EndUpdate();
            }
        }

        /// <summary>
        /// Two nulls count as equal and a single null as unequal. Otherwise the counts must match
        /// and elements are compared by position with object.Equals, which calls each element's
        /// Equals override, so [1,2] against [2,1] is false.
        /// </summary>
        public static bool ListEqual<T>(this IReadOnlyList<T> self, IReadOnlyList<T> other)
        {
            if (self == null && other == null)
            {
                return true;
            }

            if (self == null || other == null)
            {
                return false;
            }

            if (self.Count != other.Count)
            {
                return false;
            }

            for (var i = 0; i < self.Count; i++)
            {
                if (!Equals(self[i], other[i]))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
