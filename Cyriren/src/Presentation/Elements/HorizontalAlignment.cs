/*
 * Four horizontal alignments; Left is zero and so is the unset value.
 */
namespace Cyriren.Presentation.Elements;

public enum HorizontalAlignment
{
	Left,
	Center,
	Right,
	Stretch
}
