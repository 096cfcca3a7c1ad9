/*
 * Three radio group colours; Default is zero and so is the unset value.
 */
namespace Cyriren.Presentation.Elements;

public enum RadioButtonsGroupColor
{
	Default,
	Primary,
	Secondary
}
