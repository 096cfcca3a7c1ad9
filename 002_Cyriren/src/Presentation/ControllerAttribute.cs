using System;

namespace Cyriren.Presentation
{
	/// <summary>
	/// Marks a controller with the element type it serves; controllers are still registered
	/// through ServiceCollectionExtensions.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	internal sealed class ControllerAttribute<ELEMENT> : Attribute
	{
	}
}
