/*
 * Connects a typed view and element as a controller: the untyped IController.Start checks and
 * casts both, and IController.Finish tears them down. Derived controllers do their setup in Start
 * and their teardown in Finish. Track subscribes to PropertyChanged and registers an unsubscribe
 * as a finish action, so finishing detaches every tracked handler.
 */
using System;
using System.ComponentModel;

namespace Cyriren.Presentation.Bindings
{
	internal abstract class BindingController<VIEW, ELEMENT> : ControllerBase, IBindingController<VIEW, ELEMENT>, IController
		where VIEW : class
		where ELEMENT : class
	{
		private bool _finishing;
		private bool _started;

		protected sealed override bool IsStarted => _started;

		protected VIEW View { get; private set; }

		protected ELEMENT Element { get; private set; }

		bool IController.Start(object view, object element)
		{
			if (!(view is VIEW))
				return false;

			if (!(element is ELEMENT))
				return false;

			if (view == element)
				return false;

			// State is set before CanStart is read so that CanStart overrides can inspect View and
			// Element; a failed check rolls all three back.
			_started = true;
			View = (VIEW) view;
			Element = (ELEMENT) element;

			if (!CanStart)
			{
				_started = false;
				View = default(VIEW);
				Element = default(ELEMENT);
				return false;
			}

			Start();
			return NeedFinish;
		}

		void IController.Finish()
		{
			if (!IsStarted)
				return;

			// container changed event enters to finishing twice due to super slowness
			// so we need to reject second enter
			if (_finishing)
				return;

			_finishing = true;

			// The finally clears both flags even if a finish action or Finish throws, so a later
			// Start or Finish is not blocked.
			try
			{
				RunFinishActions();
				Finish();
			}
			finally
			{
				_started = false;
				_finishing = false;
			}
		}

		protected void Track(INotifyPropertyChanged obj, Action<string> handler)
		{
			if (obj == null)
				return;

			obj.PropertyChanged += OnPropertyChanged;
			// Only a weak reference is kept for the unsubscribe, so the finish action does not
			// keep the tracked object alive by itself.
			var objRef = new WeakReference(obj);

			AddFinishAction(Untrack);

			void OnPropertyChanged(object sender, PropertyChangedEventArgs args) => handler(args.PropertyName);

			void Untrack()
			{
				// to prevent unattached references
				var o = objRef.Target as INotifyPropertyChanged;

				if (o == null)
					return;

				o.PropertyChanged -= OnPropertyChanged;
			}
		}
	}
}
