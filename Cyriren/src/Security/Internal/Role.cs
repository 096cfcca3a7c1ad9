/*
 * Holds a role with its type, parent roles and permissions. The key is recomputed from the name on
 * each read, and IRole.ParentRoles is a live read-only view of the ParentRoles list.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// Представляет роль 
	/// </summary>
	internal class Role : IRole
	{
		readonly IReadOnlyList<IRole> _parentRoles;

		public List<Role> ParentRoles { get; } = new List<Role>();
		public List<Permission> Permissions { get; } = new List<Permission>();

		public Role(string name, RoleType type)
		{
			Name = name;
			Type = type;

			_parentRoles = new ReadOnlyList<IRole>(ParentRoles);
		}

		public string Name { get; }
		public string Key => Name?.ToLower();
		public string DisplayName { get; set; }
		public string Description { get; set; }

		public RoleType Type { get; }
		IReadOnlyList<IRole> IRole.ParentRoles => _parentRoles;

		public override string ToString()
		{
			return $"Роль '{Name}'";
		}
	}
}
