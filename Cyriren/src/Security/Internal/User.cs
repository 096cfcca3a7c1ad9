/*
 * Represents a user with direct roles, parent groups, permissions and profiles, and derives the
 * full sets of groups and roles by walking parent links. Both sets are computed on first access
 * and cached, and the role set is built from the group set. IsActionGranted merges every matching
 * permission from the user, the groups and the roles into one access value.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// Пользователь системы. Может относится к группе пользователей, иметь личные разрешения и роли.
	/// </summary>
	internal class User : IUser
	{
		System.Lazy<IReadOnlyList<IRole>> _allUserRoles;
		System.Lazy<IReadOnlyList<IGroup>> _allUserGroups;

		public List<Role> Roles { get; } = new List<Role>();
		public List<Group> ParentGroups { get; } = new List<Group>();
		public List<Permission> Permissions { get; } = new List<Permission>();
		public List<UserProfile> Profiles { get; } = new List<UserProfile>();

		public User(string login)
		{
			Login = login;
			// A null login throws here, and UserCollection uses this lowercased key for lookup.
			Key = login.ToLower();

			// Because of the lazy caching, roles or groups added after the first read of
			// AllUserRoles or AllUserGroups are not reflected.
			_allUserRoles = new System.Lazy<IReadOnlyList<IRole>>(() =>
				new ReadOnlyList<IRole>(CollectAllUserRoles()));

			_allUserGroups = new System.Lazy<IReadOnlyList<IGroup>>(() =>
				new ReadOnlyList<IGroup>(CollectAllUserGroups()));
		}

		public string Login { get; }
		public string Key { get; }
		public string DisplayName { get; set; }
		public string Description { get; set; }
		public string Name => DisplayName;

		public IReadOnlyList<IRole> AllUserRoles => _allUserRoles.Value;
		public IReadOnlyList<IGroup> AllUserGroups => _allUserGroups.Value;

		/// <summary>
		/// Decided as in SecurityContext, from the user's own permissions and those of all the
		/// user's groups and roles: a deny wins, then a grant, then the admin role, then the
		/// action's default. The default is known only through a permission on the action.
		/// </summary>
		public bool IsActionGranted(string actionName, object subject = null)
		{
			var permissions = new List<Permission>(Permissions);
			foreach (Group group in AllUserGroups)
			{
				permissions.AddRange(group.Permissions);
			}
			foreach (Role role in AllUserRoles)
			{
				permissions.AddRange(role.Permissions);
			}

			// Only permissions whose action key equals the lowercased name are kept. The fold
			// starts at NotSpecified and uses the same & operator as SecurityContext.Combine.
			permissions = permissions.Where(x => x.Action.Key == actionName?.ToLower()).ToList();
			AccessType rights = AccessType.NotSpecified;
			foreach (Permission permission in permissions)
			{
				rights &= permission.GetAccessRights(subject);
			}

			if (rights != AccessType.NotSpecified)
			{
				return rights == AccessType.Granted;
			}

			if (AllUserRoles.Any(x => x.Type == RoleType.Admin))
			{
				return true;
			}

			return permissions.FirstOrDefault()?.Action.DefaultAccessRights == AccessType.Granted;
		}

		public bool IsInRole(string roleName)
			=> AllUserRoles.Any(x => x.Name?.ToLower() == roleName?.ToLower());

		/// <summary>
		/// Seeds the stack with the roles of every group in AllUserGroups, then the direct roles,
		/// and expands parent roles depth-first. The roles list serves as the visited set, so
		/// shared ancestors or cycles are added once. Because the stack is last in, first out,
		/// direct roles come out ahead of group roles.
		/// </summary>
		private List<Role> CollectAllUserRoles()
		{
			var roles = new List<Role>();
			var stack = new Stack<Role>();

			foreach (IGroup group in AllUserGroups)
			{
				foreach (Role role in ((Group)group).Roles)
				{
					if (!stack.Contains(role))
					{
						stack.Push(role);
					}
				}
			}

			foreach (Role role in Roles)
			{
				if (!stack.Contains(role))
				{
					stack.Push(role);
				}
			}

			while (stack.Count > 0)
			{
				Role role = stack.Pop();
				if (!roles.Contains(role))
				{
					roles.Add(role);
					foreach (Role parent in role.ParentRoles)
					{
						stack.Push(parent);
					}
				}
			}
			return roles;
		}

		/// <summary>
		/// Walks parent groups depth-first from the direct ones and skips groups already collected,
		/// so a group reached by two paths or through a cycle appears once.
		/// </summary>
		private List<Group> CollectAllUserGroups()
		{
			var groups = new List<Group>();
			var stack = new Stack<Group>();

			foreach(Group group in ParentGroups)
			{
				stack.Push(group);
			}

			while (stack.Count > 0)
			{
				Group group = stack.Pop();

				if (!groups.Contains(group))
				{
					groups.Add(group);

					foreach (Group parent in group.ParentGroups)
					{
						stack.Push(parent);
					}
				}
			}

			return groups;
		}

		public override string ToString()
		{
			return $"Пользователь '{Login}'";
		}
	}
}
