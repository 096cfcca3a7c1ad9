/*
 * Two host platforms, Windows and Browser; Windows is the zero default.
 */
namespace Cyriren.Presentation.Elements;

public enum PlatformType
{
	Windows,
	Browser
}
