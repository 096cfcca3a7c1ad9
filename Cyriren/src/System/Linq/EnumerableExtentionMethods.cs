/*
 * LINQ-style helpers that tolerate a null source. ForEach runs eagerly, AppendItem and PrependItem
 * are lazy iterators, IsNullOrEmpty treats null as empty, and RemoveAll filters a list in place.
 */
using System.ComponentModel;

namespace System.Linq
{
	/// <summary>
	/// коллекция под капотом которая не работает с Linq, поэтому на всякий пожарный
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class EnumerableExtentionMethods
	{
		public static IEnumerable<ITEM> ForEach<ITEM>(this IEnumerable<ITEM> collection, Action<ITEM> action)
		{
			if (action == null)
			{
				throw new ArgumentNullException(nameof(action));
			}

			if (collection != null)
			{
				foreach (var item in collection)
				{
					action(item);
				}
			}

			// Returns the same instance, possibly null, so calls can be chained.
			return collection;
		}

		/// <summary>
		/// As an iterator, nothing runs until it is enumerated, and a null collection yields only
		/// the item.
		/// </summary>
		public static IEnumerable<ITEM> AppendItem<ITEM>(this IEnumerable<ITEM> collection, ITEM item)
		{
			if (collection != null)
			{
				foreach (var e in collection)
				{
					yield return e;
				}
			}
			yield return item;
		}

		public static IEnumerable<ITEM> PrependItem<ITEM>(this IEnumerable<ITEM> collection, ITEM item)
		{
			yield return item;

			if (collection != null)
			{
				foreach (var e in collection)
				{
					yield return e;
				}
			}

		}

		public static bool IsNullOrEmpty<ITEM>(this IEnumerable<ITEM> collection)
		{
			if (collection is null)
			{
				return true;
			}

			return !collection.Any();
		}

		public static void RemoveAll<T>(this IList<T> list,Predicate<T> predicate)
		{
			// Decrementing i after RemoveAt rechecks the index the next element shifted into. For
			// example, removing 2 from [1,2,2] removes at index 1 and then checks index 1 again,
			// so both 2s go.
			for (int i = 0; i < list.Count; i++)
				if (predicate(list[i])) { list.RemoveAt(i--); }
		}
	}
}
