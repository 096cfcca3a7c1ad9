/*
 * A controller starts against an untyped view and element, returning a bool, then finishes.
 */
namespace Cyriren.Presentation.Bindings;

public interface IController
{
	bool Start(object view, object element);
	void Finish();
}
