/*
 * Text decoration: none, line-through or underline; None is zero.
 */
namespace Cyriren.Presentation.Elements;

public enum TextDecoration
{
	None,
	LineThrough,
	Underline
}
