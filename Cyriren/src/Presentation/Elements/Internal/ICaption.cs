/*
 * Exposes a read-only caption string for an element.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ICaption
{
	string Caption { get; }
}
