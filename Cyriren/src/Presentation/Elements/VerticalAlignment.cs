/*
 * Four vertical alignments; Top is zero and so is the unset value.
 */
namespace Cyriren.Presentation.Elements;

public enum VerticalAlignment
{
	Top,
	Center,
	Bottom,
	Stretch
}
