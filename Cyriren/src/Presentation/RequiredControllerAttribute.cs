/*
 * Parameterless marker attribute that can only be applied to classes.
 */
using System;

namespace Cyriren.Presentation
{
	[AttributeUsage(AttributeTargets.Class)]
	internal class RequiredControllerAttribute : Attribute
	{
		public RequiredControllerAttribute()
		{
		}
	}
}
