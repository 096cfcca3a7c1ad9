/*
 * Text is plain or HTML; PlainText is zero and so is the default.
 */
namespace Cyriren.Presentation.Elements;

public enum TextType
{
	PlainText,
	Html
}
