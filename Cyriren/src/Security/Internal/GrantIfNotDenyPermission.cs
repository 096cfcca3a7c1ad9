/*
 * Fixes a permission's rights to Granted and passes the evaluation delegate straight to the base
 * constructor.
 */
using System;

namespace Cyriren.Security.Internal
{
	/// <inheritdoc />
	internal class GrantIfNotDenyPermission : Permission
	{
		public GrantIfNotDenyPermission(Func<object, bool> eval) : base(eval)
		{
		}

		protected override AccessType Rights => AccessType.Granted;
	}
}
