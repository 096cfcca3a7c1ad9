/*
 * Indexes roles by lowercased key for case-insensitive lookup and picks out the admin and guest
 * roles during the same pass.
 */
using System.Collections;
using System.Collections.Generic;

namespace Cyriren.Security.Internal
{
	internal class RoleCollection : IRoleCollection
	{
		public List<Role> Items { get; }

		Dictionary<string, Role> _map = new Dictionary<string, Role>();

		public RoleCollection(List<Role> roles)
		{
			// If several roles share a type, the last one in the list becomes Admin or Guest. A
			// later role with an equal key replaces the earlier one in the map, and a null name
			// throws. Admin and Guest stay null when no role has that type.
			foreach (var role in roles)
			{
				if (role.Type == RoleType.Admin)
				{
					Admin = role;
				}

				if (role.Type == RoleType.Guest)
				{
					Guest = role;
				}

				_map[role.Key] = role;
			}

			Items = roles;
		}

		public Role Admin { get; }
		public Role Guest { get; }

		public Role this[string name] => _map.GetOrDefault(name?.ToLower());
		public Role this[int index] => Items[index];

		IRole IRoleCollection.this[string name] => this[name];
		IRole IReadOnlyList<IRole>.this[int index] => Items[index];

		IRole IRoleCollection.Admin => Admin;
		IRole IRoleCollection.Guest => Guest;

		public int Count => Items.Count;
		public IEnumerator<IRole> GetEnumerator() => Items.GetEnumerator();
		IEnumerator IEnumerable.GetEnumerator() => Items.GetEnumerator();
	}
}
