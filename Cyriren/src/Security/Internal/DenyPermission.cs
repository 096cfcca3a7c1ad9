/*
 * Fixes a permission's rights to Denied and passes the evaluation delegate straight to the base
 * constructor.
 */
using System;

namespace Cyriren.Security.Internal
{
	/// <inheritdoc />
	internal class DenyPermission : Permission
	{
		public DenyPermission(Func<object, bool> eval) : base(eval)
		{
		}

		protected override AccessType Rights => AccessType.Denied;
	}
}
