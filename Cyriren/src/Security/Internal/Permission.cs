/*
 * Decides one permission for a subject by applying a type filter, then the evaluation delegate,
 * with the access value supplied by the subclass through Rights.
 */
using System;

namespace Cyriren.Security.Internal
{
	internal abstract class Permission
	{
		readonly Func<object, bool> _evaluationDelegate;

		public Permission(Func<object, bool> eval)
		{
			_evaluationDelegate = eval;
		}

		public SecurityAction Action { get; set; }
		public string Description { get; set; }

		public Type SubjectType { get; set; }

		/// <summary>
		/// When SubjectType is set, a null subject or one that fails the Is check gives
		/// NotSpecified before the delegate runs. When SubjectType is null, the delegate sees every
		/// subject, including null.
		/// </summary>
		public AccessType GetAccessRights(object subject)
		{
			if (SubjectType != null && subject == null)
			{
				return AccessType.NotSpecified;
			}

			if (SubjectType != null && subject != null && !subject.GetType().Is(SubjectType))
			{
				return AccessType.NotSpecified;
			}

			if (_evaluationDelegate(subject))
			{
				return Rights;
			}

			return AccessType.NotSpecified;
		}

		protected abstract AccessType Rights { get; }

	}
}
