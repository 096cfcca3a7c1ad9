/*
 * Moves on to the next input element.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IInputElementInteraction
{
	void MoveNextInput();
}
