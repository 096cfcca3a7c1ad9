/*
 * Settable hint text for an element.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IHint
{
	string Hint { get; set; }
}
