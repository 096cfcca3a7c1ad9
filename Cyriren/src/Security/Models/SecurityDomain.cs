/*
 * Holds one security domain: its actions, roles, groups and users, plus built-in admin and guest
 * roles created with it. Lookups by name compare lower-cased keys, so they ignore case. They scan
 * the list from the start and return the first match, or null if nothing matches.
 */
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Security.Models
{
	/// <summary>
	/// �������� ��������
	/// </summary>
	public sealed class SecurityDomain
	{
		public SecurityDomain(string name)
		{
			Name = name;
			// AdminRole can later be replaced through its setter; GuestRole has no setter and
			// keeps this instance.
			AdminRole = new AdminRole();
			GuestRole = new GuestRole();
			Roles = new List<Role>();
			Actions = new List<Action>();
			Groups = new List<Group>();
			Users = new List<User>();
		}

		/// <summary>
		/// ������������ ������
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// ��� ��������
		/// </summary>
		public List<Action> Actions { get; }

		/// <summary>
		/// ����� ��������������
		/// </summary>
		public AdminRole AdminRole { get; set;}

		/// <summary>
		/// ����� �����
		/// </summary>
		public GuestRole GuestRole { get;}

		/// <summary>
		/// ���������� ��������� �������� �� �����
		/// </summary>
		public Action GetAction(string name)
		{
			// For example, GetAction("Edit") finds an action named "edit". When names differ only
			// in case, the earlier entry wins. A null name matches an action whose name is null.
			return Actions.FirstOrDefault(x => x.Key == name?.ToLower());
		}

		/// <summary>
		/// ���������� ��������� ���� �� �����
		/// </summary>
		public Role GetRole(string name)
		{
			// Same case-insensitive first-match scan over Roles, using Role.Key.
			return Roles.FirstOrDefault(x => x.Key == name?.ToLower());
		}

		/// <summary>
		/// ���������� ��������� ������ �� �����
		/// </summary>
		public Group GetGroup(string name)
		{
			return Groups.FirstOrDefault(x => x.Key == name?.ToLower());
		}

		/// <summary>
		/// ���������� ��������� ������������ �� ������
		/// </summary>
		public User GetUser(string login)
		{
			// Matches on the lower-cased login, so "User" and "user" find the same entry.
			return Users.FirstOrDefault(x => x.Key == login?.ToLower());
		}

		/// <summary>
		/// ������������� ����
		/// </summary>
		public List<Role> Roles { get; }

		/// <summary>
		/// ������������� ������
		/// </summary>
		public List<Group> Groups { get; }

		/// <summary>
		/// ������������� ������������
		/// </summary>
		public List<User> Users { get; }
		
		
		public override string ToString()
		{
			return @"Домен безопасности '" + Name + @"'";
		}
	}
}
