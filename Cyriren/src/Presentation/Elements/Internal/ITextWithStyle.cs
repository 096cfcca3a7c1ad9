/*
 * Text together with the TextStyle used to display it.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ITextWithStyle : IText
{
	TextStyle Style { get; }
}
