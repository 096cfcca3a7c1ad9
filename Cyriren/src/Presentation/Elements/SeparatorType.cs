/*
 * Separator shapes: horizontal, short horizontal or vertical; Horizontal is zero.
 */
namespace Cyriren.Presentation.Elements;

public enum SeparatorType
{
	Horizontal,
	HorizontalShort,
	Vertical
}
