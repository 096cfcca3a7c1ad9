/*
 * Small icon names; None is zero, so an unset value means no icon.
 */
namespace Cyriren.Presentation.Elements;

public enum SmallIconType
{
	None,
	ChevronDown,
	ChevronLeft,
	ChevronRight,
	ChevronUp,
	Cross,
	Edit,
	Minus,
	Plus,
	NotEqual,
	Tick
}
