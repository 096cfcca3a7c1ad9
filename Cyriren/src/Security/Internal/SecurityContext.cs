/*
 * Decides whether the current profile may perform an action. It merges the owner's own
 * permissions, those of all the owner's groups and those of the profile's roles into one evaluator
 * per action. These evaluators are built lazily on the first check. ChangeProfile switches to
 * another profile of the same owner, raises ProfileChanged and causes a rebuild on the next check.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Security.Internal
{
	/// <summary>
	/// Контекст безопасности содержит параметры безопасности, использующиеся на протяжении всего сеанса, и
	/// обеспечивает проверку прав доступа к действиям.
	/// </summary>
	internal class SecurityContext : ISecurityContext
	{
		public SecurityContext(SecurityDomain domain, UserProfile profile)
		{
			Domain = domain;
			Profile = profile;
		}

		public SecurityDomain Domain { get; }

		public UserProfile Profile { get; private set; }
		IUserProfile ISecurityContext.Profile => Profile;

		public IUser Owner => Profile.Owner;

		bool _isInitialized;
		readonly Dictionary<ISecurityAction, Func<object, AccessType>> _accessMap
			= new Dictionary<ISecurityAction, Func<object, AccessType>>();

		public event EventHandler ProfileChanged;

		public Task ChangeProfile(IUserProfile profile, CancellationToken cancellationToken)
		{
			if (!Profile.Owner.Profiles.Contains(profile))
			{
				throw new ArgumentException("Профиль не принадлежит владельцу контекста");
			}

			// Switching to the current profile again does nothing and raises no event.
			if (Profile == profile)
			{
				return Task.CompletedTask;
			}

			Profile = (UserProfile)profile;
			// Clearing the flag makes the next access check rebuild the evaluators from the new
			// profile's roles.
			_isInitialized = false;
			ProfileChanged?.Invoke(this, EventArgs.Empty);
			return Task.CompletedTask;
		}

		/// <summary>
		/// For example, a NotSpecified result for a user outside the admin role, on an action whose
		/// default is NotSpecified, gives false.
		/// </summary>
		public bool IsActionGranted(ISecurityAction action, object subject)
		{
			Initialize();

			Func<object, AccessType> permission = _accessMap.GetOrDefault(action);
			AccessType rights = permission == null ?
				AccessType.NotSpecified :
				permission(subject);

			if (rights == AccessType.Denied)
			{
				return false;
			}

			if (rights == AccessType.Granted)
			{
				return true;
			}

			if (this.IsUserInRole(Domain.Roles.Admin))
			{
				return true;
			}

			if (action.DefaultAccessRights == AccessRights.Denied)
			{
				return false;
			}

			if (action.DefaultAccessRights == AccessRights.Granted)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// An action name the domain does not know is checked as a new action with no default.
		/// </summary>
		public bool IsActionGranted(string actionName, object subject = null)
			=> IsActionGranted(Domain.Actions[actionName] ?? new SecurityAction(actionName), subject);

		public bool IsUserInRole(string roleName) => IsUserInRole(Domain.Roles[roleName]);

		bool IsUserInRole(Role role) => Profile.AllProfileRoles.Contains(role);

		void Initialize()
		{
			if (_isInitialized)
			{
				return;
			}
			_isInitialized = true;

			_accessMap.Clear();

			// Roles come from the profile rather than from the owner's AllUserRoles, so role
			// permissions depend on the active profile.
			var permissions = new List<Permission>(Profile.Owner.Permissions);
			foreach (Group group in Profile.Owner.AllUserGroups)
			{
				permissions.AddRange(group.Permissions);
			}

			foreach (Role role in Profile.AllProfileRoles)
			{
				permissions.AddRange(role.Permissions);
			}

			foreach (Permission permission in permissions)
			{
				Func<object, AccessType> evaluate =
					_accessMap.GetOrDefault(permission.Action);

				// A second permission for the same action is chained through Combine: with
				// permissions A then B, the evaluator returns A(x) & B(x).
				_accessMap[permission.Action] = evaluate == null ?
					x => permission.GetAccessRights(x) :
					_accessMap[permission.Action] = Combine(evaluate, permission);
			}
		}

		static Func<object, AccessType> Combine(
			Func<object, AccessType> evaluate,
			Permission permission)
		{
			return x => evaluate(x) & permission.GetAccessRights(x);
		}
	}
}
