/*
 * Radio group layout direction; Vertical is zero, so it is the default.
 */
namespace Cyriren.Presentation.Elements;

public enum RadioButtonsGroupDirection
{
	Vertical,
	Horizontal
}
