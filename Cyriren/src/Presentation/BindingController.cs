/*
 * Base controller that attaches to a typed view and element pair and undoes its work on unbind.
 * Bind stores both references, asks CanBind, and rolls back if refused. Unbind runs the recorded
 * unbind actions and then the subclass hook, guarded against reentry. Dispose swaps the strong
 * view reference for a weak one, so View keeps working only while the view is still alive
 * elsewhere.
 */
using System;
using System.ComponentModel;

using Cyriren.Presentation.Bindings;

namespace Cyriren.Presentation
{
	internal abstract class BindingController<VIEW, ELEMENT> : ControllerBase, IBindingController<VIEW, ELEMENT>
		where VIEW : class
		where ELEMENT : class
	{
		private bool _unbinding;
		private bool _binded;

		private VIEW _view;

		private WeakReference _viewRef;

		protected sealed override bool IsBinded => _binded;

		protected VIEW View
		{
			get
			{
				if (_view != null) return _view;

				if (_viewRef == null || _viewRef.Target == null) return null;

				return (VIEW) _viewRef.Target;
			}
		}

		protected ELEMENT Element { get; private set; }

		bool IController.Bind(object view, object element)
		{
			if (!(view is VIEW)) return false;

			if (!(element is ELEMENT)) return false;

			// A view and an element that are the same object are refused.
			if (view == element) return false;

			// State is set before CanBind so the subclass can inspect View and Element while
			// deciding.
			_binded = true;

			_view = (VIEW) view;
			Element = (ELEMENT) element;

			if (!CanBind)
			{
				_binded = false;

				_view = null;
				Element = null;

				return false;
			}

			Bind();

			// A successful bind returns the subclass's NeedUnbind value rather than plain true.
			return NeedUnbind;
		}

		void IController.Unbind()
		{
			if (!IsBinded) return;

			// Stops reentrant Unbind calls made from inside the unbind actions or the Unbind hook.
			if (_unbinding) return;

			_unbinding = true;

			try
			{
				RunUnbindActions();

				Unbind();
			}
			finally
			{
				// The flags are reset in finally, so a throwing action still leaves the controller
				// unbound and able to bind again.
				_binded = false;
				_unbinding = false;
			}
		}

		protected void Track(INotifyPropertyChanged obj, Action<string> handler)
		{
			if (obj == null) return;

			PropertyChangedEventHandler onPropertyChanged = (sender, args) => handler(args.PropertyName);

			obj.PropertyChanged += onPropertyChanged;

			// The unbind action holds obj only weakly. If obj has already been collected, the
			// handler removal is skipped.
			var objRef = new WeakReference(obj);

			AddUnbindAction(() =>
			{
				var iNotifyPropertyChanged = objRef.Target as INotifyPropertyChanged;

				if (iNotifyPropertyChanged == null) return;

				iNotifyPropertyChanged.PropertyChanged -= onPropertyChanged;
			});
		}

		void IDisposable.Dispose()
		{
			Element = null;

			if (_view != null)
			{
				_viewRef = new WeakReference(_view);
				_view = null;
			}
		}
	}
}
