/*
 * Read-only hidden flag for an element.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IHidden
{
	bool Hidden { get; }
}
