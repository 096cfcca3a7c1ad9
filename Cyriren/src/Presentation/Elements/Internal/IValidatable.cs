/*
 * Exposes a validation result and how an invalid state is shown.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IValidatable
{
	ValidationResult ValidationState { get; }
	InvalidVisualState InvalidVisualState { get; }
}
