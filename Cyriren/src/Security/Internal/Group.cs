/*
 * Holds a security group by name, with a lowercased key for case-insensitive lookup and mutable
 * lists of roles, parent groups and permissions.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Internal
{
	internal class Group : IGroup
	{
		readonly IReadOnlyList<IRole> _roles;
		readonly IReadOnlyList<IGroup> _parentGroups;

		public List<Role> Roles { get; } = new List<Role>();
		public List<Group> ParentGroups { get; } = new List<Group>();
		public List<Permission> Permissions { get; } = new List<Permission>();

		public Group(string name)
		{
			Name = name;
			Key = name?.ToLower();

			// These wrappers keep references to the live lists, so roles or parent groups added
			// later are visible through IGroup.
			_roles = new ReadOnlyList<IRole>(Roles);
			_parentGroups = new ReadOnlyList<IGroup>(ParentGroups);
		}

		public string Name { get; }
		public string Key { get; }
		public string DisplayName { get; set; }
		public string Description { get; set; }

		IReadOnlyList<IRole> IGroup.Roles => _roles;
		IReadOnlyList<IGroup> IGroup.ParentGroups => _parentGroups;

		public override string ToString()
		{
			return $"Группа '{Name}'";
		}
	}
}
