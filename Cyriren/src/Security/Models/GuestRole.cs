/*
 * Describes the built-in guest role. It has the fixed name "guest", a changeable display name, a
 * rights value and its own permission list.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Models
{
	/// <summary>
	/// ������� ����� �� ����������� ������������
	/// </summary>
	public sealed class GuestRole
	{
		internal GuestRole()
		{
			Name = "guest";
			DisplayName = "Гость";
			// Created once here. The property has no setter, so callers add to and remove from
			// this same list.
			Permissions = new List<Permission>();
		}

		/// <summary>
		/// ��� ���� ��  ������������
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// ����������� ���
		/// </summary>
		public string DisplayName { get; set;}

		/// <summary>
		/// ���� �������
		/// </summary>
		public AccessRights Rights { get; set;}

		/// <summary>
		/// ���������� �������
		/// </summary>
		public List<Permission> Permissions { get;}

		public override string ToString()
		{
			return @"Роль '" + Name + @"'";
		}
	}
}
