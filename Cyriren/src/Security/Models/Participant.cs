/*
 * Holds what users and groups share: display text, parent group names, role names and permissions.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Models
{
	/// <summary>
	/// �������� �������������
	/// </summary>
	public abstract class Participant
	{
		/// <summary>
		/// Internal, so only types in this assembly, such as User and Group, can derive from it.
		/// </summary>
		internal Participant()
		{
			// The lists are created once and exposed without setters. The Set methods of
			// subclasses clear and refill them in place.
			ParentGroupNames = new List<string>();
			RoleNames = new List<string>();
			Permissions = new List<Permission>();
		}

		/// <summary>
		/// ����������� ���
		/// </summary>
		public string DisplayName { get; set;}

		/// <summary>
		/// ������� ��������
		/// </summary>
		public string Description { get; set;}

		/// <summary>
		/// � ����� ������� ������ ����� ���� �� ��� ������
		/// </summary>
		public List<string> ParentGroupNames { get; }

		/// <summary>
		/// ���� ����������� ������������
		/// </summary>
		public List<string> RoleNames { get;}

		/// <summary>
		/// ���������� ����������� ������������
		/// </summary>
		public List<Permission> Permissions { get;}
	}
}
