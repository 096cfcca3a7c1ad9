/*
 * Base for permissions tied to an action name. Each subclass supplies a delegate that decides, for
 * a subject object, whether the permission applies. The two factories create permissions whose
 * delegate is always true and that have no subject type. They differ only in whether Type is Grant
 * or Deny.
 */
using System;

namespace Cyriren.Security.Models
{
	/// <summary>
	/// ���������� �������������
	/// </summary>
	public abstract class Permission
	{
		/// <summary>
		/// ������� ������� ���� ������� ����������� ����, ��� ������� ������� �� <see langword="false"/>.
		/// </summary>
		public static Permission GrantIfNotDeny(string actionName)
		{
			return new AnySubjectPermission {Type = PermissionType.Grant, ActionName = actionName};
		}

		/// <summary>
		/// ������� ������� ������� ������� ���������, ��������������� � ������ ���� � <paramref name="actionName" />
		/// </summary>
		public static Permission Deny(string actionName)
		{
			return new AnySubjectPermission {Type = PermissionType.Deny, ActionName = actionName};
		}
		
		/// <summary>
		/// Returned delegates take the subject as object, and typed subclasses cast it to their own
		/// subject type.
		/// </summary>
		internal abstract Func<object, bool> BuildEvaluationDelegate();

		/// <summary>
		/// ������������� ����������� ��������
		/// </summary>
		internal Permission(Type subjectType)
		{
			SubjectType = subjectType;
		}

		/// <summary>
		/// ��� ������� �������
		/// </summary>
		internal Type SubjectType { get; private set;}

		/// <summary>
		/// ����������� ����
		/// </summary>
		internal PermissionType Type { get; set; }

		/// <summary>
		/// �������� 
		/// </summary>
		public string ActionName { get; set; }

		sealed class AnySubjectPermission : Permission
		{
			/// <summary>
			/// Passes null as SubjectType because this permission does not depend on a subject.
			/// </summary>
			internal AnySubjectPermission() : base(null)
			{
			}

			internal override Func<object, bool> BuildEvaluationDelegate()
			{
				// Applies to every subject, including null.
				return x => true;
			}
		}
	}
	
}
