/*
 * Read-only text of an element.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IText
{
	string Text { get; }
}
