/*
 * Defines a deny permission whose predicate on a typed subject decides whether the denial applies
 * to that subject.
 */
using System;

namespace Cyriren.Security.Models
{
	/// <summary>
	/// ���������� �������, ���� ��������� ��������� ����� true
	/// </summary>
	public sealed class DenyPermission<T> : Permission
	{
		public DenyPermission() : base(typeof(T))
		{
			Type = PermissionType.Deny;
		}
		
		/// <summary>
		/// �������, ����������� ����� ���� ��� �������� <see cref="ActionName"/> � ������� ��� �������� <see langword="bool"/>
		/// </summary>
		public Func<T, bool> EvaluationDelegate { get; set;}

		internal override Func<object,bool> BuildEvaluationDelegate()
		{
			// Without a predicate, the denial never applies.
			if (EvaluationDelegate == null) return x => false;
			// Copied to a local, so later changes to EvaluationDelegate do not affect a delegate
			// already built. A subject of another type makes the cast throw InvalidCastException.
			var eval = EvaluationDelegate;
			return x => eval((T)x);
		}
	}
}
