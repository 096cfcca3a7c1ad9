/*
 * How a grid element sizes: wrap its content or fill the space.
 */
namespace Cyriren.Presentation.Elements;

public enum GridElementStretch
{
	WrapContent,
	FillSpace
}
