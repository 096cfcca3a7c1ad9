/*
 * Describes a named group of participants. Its roles, parent groups and permissions are set
 * through chainable methods that each replace the whole list.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Models
{
	/// <summary>
	/// ������������� ������ �������������
	/// </summary>
	public sealed class Group : Participant
	{
		/// <summary>
		/// ��� ������
		/// </summary>
		public string Name { get;set;}
		
		/// <summary>
		/// ��������� ����
		/// </summary>
		public Group SetRoles(params string[] roleNames)
		{
			// Replaces rather than appends: earlier role names are cleared first.
			RoleNames.Clear();
			RoleNames.AddRange(roleNames);
			return this;
		}

		/// <summary>
		/// Lower-cased so that SecurityDomain.GetGroup matches group names regardless of case.
		/// </summary>
		internal string Key => Name?.ToLower();

		public Group SetParentGroups(params string[] groupNames)
		{
			ParentGroupNames.Clear();
			ParentGroupNames.AddRange(groupNames);
			return this;
		}

		public Group SetPermissions(params Permission[] permissions)
		{
			Permissions.Clear();
			Permissions.AddRange(permissions);
			return this;
		}
	}
}
