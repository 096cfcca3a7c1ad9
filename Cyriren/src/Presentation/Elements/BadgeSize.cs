/*
 * Two badge sizes; Normal is the zero member, so an unset value is Normal.
 */
namespace Cyriren.Presentation.Elements;

public enum BadgeSize
{
	Normal,
	Thin
}
