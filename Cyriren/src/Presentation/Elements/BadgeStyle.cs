/*
 * Three badge styles; Outlined is zero and so is the unset value.
 */
namespace Cyriren.Presentation.Elements;

public enum BadgeStyle
{
	Outlined,
	Solid,
	Soft
}
