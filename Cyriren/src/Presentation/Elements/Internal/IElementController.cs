/*
 * Controller started on an element, returning a bool, then finished.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface IElementController
{
	bool Start(IElement element);
	void Finish();
}
