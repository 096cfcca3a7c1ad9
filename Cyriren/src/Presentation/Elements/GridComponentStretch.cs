/*
 * Sizing of a grid component: wrap its content or fill the available space.
 */
namespace Cyriren.Presentation.Elements
{
	public enum GridComponentStretch
	{
		WrapContent,
		FillSpace
	}
}
