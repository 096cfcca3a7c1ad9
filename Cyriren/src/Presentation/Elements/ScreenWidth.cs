/*
 * Screen width classes: wide, short or tiny.
 */
namespace Cyriren.Presentation.Elements
{
	internal enum ScreenWidth
	{
		Wide,
		Short,
		Tiny
	}
}
