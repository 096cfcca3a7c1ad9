/*
 * An element that reacts to a Hit call.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IInteractive
{
	void Hit();
}
