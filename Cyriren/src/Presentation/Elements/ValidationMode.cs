/*
 * Validate on a change or while it happens; OnChanged is the default.
 */
namespace Cyriren.Presentation.Elements;

public enum ValidationMode
{
	OnChanged,
	OnChanging
}
