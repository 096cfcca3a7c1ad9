/*
 * Describes a named role with parent role names and a permission list, built up through chainable
 * methods. The Set methods replace a whole list, while the Grant and Deny methods append one
 * permission each. So calling SetPermissions after GrantAction discards that grant.
 */
using System.Collections.Generic;

namespace Cyriren.Security.Models
{
	/// <summary>
	/// ���� ������������
	/// </summary>
	public sealed class Role
	{
		public Role(string name)
		{
			Name = name;
			ParentRoleNames = new List<string>();
			// Both lists are created here and have no setters, so every change goes through the
			// same instances.
			Permissions = new List<Permission>();
		}

		public string Name { get; }

		/// <summary>
		/// ��� ��� �������
		/// </summary>
		public string Key => Name?.ToLower();

		/// <summary>
		/// ����������� ���
		/// </summary>
		public string DisplayName { get; set;}

		/// <summary>
		/// ��������
		/// </summary>
		public string Description { get; set;}

		/// <summary>
		/// ������������ ���� (����� ����) ������������
		/// </summary>
		public List<string> ParentRoleNames { get;}

		/// <summary>
		/// ���������� ����
		/// </summary>
		public List<Permission> Permissions { get;}

		/// <summary>
		/// ��������� ������������ ���� ��� ��������
		/// </summary>
		public Role SetParentRoles(params string[] roleNames)
		{
			// Clear runs before AddRange, so a null array throws only after the old names are
			// already gone.
			ParentRoleNames.Clear();
			ParentRoleNames.AddRange(roleNames);
			return this;
		}

		/// <summary>
		/// ������ ���������� ������������ ����
		/// </summary>
		public Role SetPermissions(params Permission[] permissions)
		{
			Permissions.Clear();
			Permissions.AddRange(permissions);
			return this;
		}

		/// <summary>
		/// ��������� ����������� ��������� ��������
		/// </summary>
		public Role GrantAction(string actionName)
		{
			// Adds an unconditional grant for any subject, built by Permission.GrantIfNotDeny.
			Permissions.Add(Permission.GrantIfNotDeny(actionName));
			return this;
		}

		/// <summary>
		/// ��������� ������ ��������� ��������
		/// </summary>
		public Role DenyAction(string actionName)
		{
			// Adds an unconditional denial for any subject, built by Permission.Deny.
			Permissions.Add(Permission.Deny(actionName));
			return this;
		}

		/// <summary>
		/// ��������� ����������� ��������� ����� �������� ��� �������, ������������ � ������� ��������� �������
		/// </summary>
		public Role GrantActionIfTrue<T>(string actionName, System.Func<T, bool> predicate)
		{
			// For example, GrantActionIfTrue<Document>("edit", d => d.IsDraft) grants "edit" only
			// for documents where the predicate returns true. A null predicate gives a permission
			// that never applies.
			Permissions.Add(new GrantPermission<T>{EvaluationDelegate = predicate, ActionName = actionName});
			return this;
		}

		/// <summary>
		/// ��������� ������ ��������� ����� �������� ��� �������, ������������ � ������� ��������� �������
		/// </summary>
		public Role DenyActionIfTrue<T>(string actionName, System.Func<T, bool> predicate)
		{
			// Mirror of GrantActionIfTrue: a true predicate denies the action for that subject.
			Permissions.Add(new DenyPermission<T>{EvaluationDelegate = predicate, ActionName = actionName});
			return this;
		}
	}
}
