/*
 * Read-only enabled flag for an element.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IEnabled
{
	bool Enabled { get; }
}
