/*
 * Element with a key, a parent and change events; binds a view, read back through BindedView.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements.Internal;

interface IElement : IVisual, INotifyPropertyChanged
{
	ElementKey Key { get; }
	Element Parent { get; }

	void BindView(object view);
	void UnbindView();
	object BindedView { get; }
}
