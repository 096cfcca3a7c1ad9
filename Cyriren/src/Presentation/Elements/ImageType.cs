/*
 * Six image formats; Png is zero, so an unset value is Png.
 */
namespace Cyriren.Presentation.Elements;

public enum ImageType
{
	Png,
	Jpeg,
	Bmp,
	Gif,
	Svg,
	Tiff
}
