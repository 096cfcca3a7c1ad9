/*
 * Four sticker styles; Danger is zero, so an unset value is Danger.
 */
namespace Cyriren.Presentation.Elements;

public enum StickerStyle
{
	Danger,
	Neutral,
	Success,
	Warning
}
