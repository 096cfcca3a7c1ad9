/*
 * Holds a profile's id, name, description, an attached object, another user's login and two sets
 * of role names. The class only stores these values; nothing here applies them to a user's roles.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Models
{
	/// <summary>
	/// ������� ������������
	/// </summary>
	public sealed class UserProfile
	{
		public UserProfile()
		{
			// Both sets use the default string comparer, which is case-sensitive. This differs
			// from the lower-cased lookups in SecurityDomain, so names must be added in exactly
			// the case they will be compared in.
			RoleNamesToExclude = new HashSet<string>();
			RoleNamesToIntersect = new HashSet<string>();
		}

		/// <summary>
		/// ����� ������������ ������� ������������ ��� ����� ������� ������������ ���������
		/// </summary>
		public string InsteadOfUserLogin { get; set;}
		
		/// <summary>
		/// ������������� ������� 
		/// </summary>
		public object Id { get; set;}

		/// <summary>
		/// ��� ������� 
		/// </summary>
		public string Name { get; set;}

		/// <summary>
		/// �������� ������� 
		/// </summary>
		public string Description { get; set;}

		/// <summary>
		/// ������������� ��������� ����������� ������� 
		/// </summary>
		public object AttachedObject { get; set;}

		/// <summary>
		/// �����, ����������� �������.  ����� ���������� �����  "�������� ������������",  �  ����� ���������� ���� "���� ����������� �� ������� ������"
		/// </summary>
		public HashSet<string> RoleNamesToExclude { get; }

		/// <summary>
		/// �����, ������������ �������. ������������ ��� ����������� ����������� � �������� ������� ������
		/// </summary>
		public HashSet<string> RoleNamesToIntersect { get; }
	}
}
