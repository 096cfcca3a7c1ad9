/*
 * Describes a user identified by login, with profiles and the role, group and permission lists
 * inherited from Participant. All of these are filled by chainable methods that replace the
 * previous contents.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Models
{
	/// <summary>
	/// ������������ �������
	/// </summary>
	public sealed class User : Participant
	{
		public User(string login)
		{
			// The login cannot change after construction, and the domain looks the user up by its
			// lower-cased form.
			Login = login;
			Profiles = new List<UserProfile>();
		}

		/// <summary>
		/// ����� ������������
		/// </summary>
		public string Login { get; }

		/// <summary>
		/// ������ ��� �������
		/// </summary>
		internal string Key => Login?.ToLower();

		/// <summary>
		/// ������� ������������
		/// </summary>
		public List<UserProfile> Profiles { get; }

		/// <summary>
		/// ��������� ���� ��� ����� ����������
		/// </summary>
		public User SetRoles(params string[] roleNames)
		{
			RoleNames.Clear();
			RoleNames.AddRange(roleNames);
			return this;
		}

		/// <summary>
		/// �� ��������� �������� ����� ��� ���������� ����������
		/// </summary>
		public User SetGroups(params string[] groupNames)
		{
			// Group membership is stored in ParentGroupNames, the same list that
			// Group.SetParentGroups fills.
			ParentGroupNames.Clear();
			ParentGroupNames.AddRange(groupNames);
			return this;
		}

		public User SetProfiles(params UserProfile[] profiles)
		{
			// Replaces all profiles at once; to add a single profile, use the Profiles list
			// directly.
			Profiles.Clear();
			Profiles.AddRange(profiles);
			return this;
		}
		
		/// <summary>
		/// ������ ���������� ������� ����������
		/// </summary>
		public User SetPermissions(params Permission[] permissions)
		{
			Permissions.Clear();
			Permissions.AddRange(permissions);
			return this;
		}
		

		public override string ToString()
		{
			return @"Пользователь '" + Login + @"'";
		}
	}
}
