using System;

namespace Cyriren.Presentation.Controllers
{
	/// <summary>
	/// Marks a controller as working for the given element type on behalf of the element's
	/// inner parts. It carries only the type.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal class ForwardAttribute : Attribute
	{
		public ForwardAttribute(Type type)
		{
			Type = type;
		}

		public Type Type { get; }
	}
}
