/*
 * Four text alignments; Left is zero and so is the unset value.
 */
namespace Cyriren.Presentation.Elements;

public enum TextAlignment
{
	Left,
	Center,
	Right,
	Justify
}
