/*
 * Indexes users by lowercased login so that lookups ignore case, with position-based access and
 * enumeration over the given list.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Security.Internal
{
	internal class UserCollection : IUserCollection
	{
		Dictionary<string, User> _map;

		public List<User> Items { get; }

		public UserCollection(List<User> users)
		{
			// Logins that differ only in case make ToDictionary throw, and users added to Items
			// later cannot be found by login.
			_map = users.ToDictionary(x => x.Key);
			Items = users;
		}

		public User this[string login] => _map.GetOrDefault(login?.ToLower());
		public User this[int index] => Items[index];

		IUser IUserCollection.this[string login] => this[login];
		IUser IReadOnlyList<IUser>.this[int index] => Items[index];

		public int Count => Items.Count;
		public IEnumerator<IUser> GetEnumerator() => Items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
	}
}
