/*
 * Indexes groups by their lowercased key so that lookups by name ignore case, while position-based
 * access and enumeration use the list passed in.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Security.Internal
{
	internal class GroupCollection : IGroupCollection
	{
		Dictionary<string, Group> _map;

		public List<Group> Items { get; }

		public GroupCollection(List<Group> groups)
		{
			// ToDictionary throws on duplicate keys or a null name. The map is built once, so
			// groups added to Items later cannot be found by name.
			_map = groups.ToDictionary(x => x.Key);
			Items = groups;
		}

		public Group this[string name] => _map.GetOrDefault(name?.ToLower());
		public Group this[int index] => Items[index];

		IGroup IGroupCollection.this[string name] => this[name];
		IGroup IReadOnlyList<IGroup>.this[int index] => Items[index];

		public int Count => Items.Count;
		public IEnumerator<IGroup> GetEnumerator() => Items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
	}
}
