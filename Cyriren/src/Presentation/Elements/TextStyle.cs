/*
 * Thirteen text styles: body, description and caption in plain, heavy or light weights, then
 * success, warning and danger variants.
 */
namespace Cyriren.Presentation.Elements;

public enum TextStyle
{
	Body,
	HeavyBody,
	LightBody,
	Description,
	LightDescription,
	Caption,
	LightCaption,
	SuccessBody,
	SuccessDescription,
	WarningBody,
	WarningDescription,
	DangerBody,
	DangerDescription
}
