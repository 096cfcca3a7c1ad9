/*
 * Presents an untyped list as a read-only typed list, casting each element on access. A null list
 * becomes an empty one, and later changes to the wrapped list show through.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Security.Internal
{
	internal class ReadOnlyList<T> : IReadOnlyList<T>
	{
		readonly IList _list;

		public ReadOnlyList(IList list)
		{
			_list = list ?? new object[0];
		}

		public T this[int index] => (T)_list[index];
		public int Count => _list.Count;

		public IEnumerator<T> GetEnumerator()
		{
			return _list.Cast<T>().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return _list.GetEnumerator();
		}
	}
}
