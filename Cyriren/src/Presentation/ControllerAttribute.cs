namespace Cyriren.Presentation;

/// <summary>
/// Marks a controller with the element type it serves.
/// </summary>
[AttributeUsage(AttributeTargets.Class, Inherited = false)]
internal sealed class ControllerAttribute<ELEMENT> : Attribute
{
}
