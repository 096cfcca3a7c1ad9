/*
 * Unknown is zero; image names match ImageType but their numbers are one higher, so map by name.
 */
namespace Cyriren.Presentation.Elements.Internal;

enum ContentType
{
	Unknown,

	Png,
	Jpeg,
	Bmp,
	Gif,
	Svg,
	Tiff,
	Pdf
}
