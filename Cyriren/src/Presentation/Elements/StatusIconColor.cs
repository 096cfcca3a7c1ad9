/*
 * Six status icon colours, with the same names and order as BadgeColor.
 */
namespace Cyriren.Presentation.Elements;

public enum StatusIconColor
{
	Default,
	Primary,
	Secondary,
	Success,
	Warning,
	Danger
}
