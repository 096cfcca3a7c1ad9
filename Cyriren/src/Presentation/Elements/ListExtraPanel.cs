/*
 * Base for extra panels tied to a list page. Each panel keeps the page it was built for and
 * creates its own close button with the panel as parent. Its Enabled and Active flags raise a
 * property-changed notice only when their value actually changes.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements
{
	public abstract class ListExtraPanel : ComplexElement
	{
		internal
			ListExtraPanel (
			ListPage  listPage
			)
		{
			Page = listPage;

			CloseButton = new CloseButton () {
				Parent = this
			};
		}

		internal CloseButton CloseButton  { get; }

		internal
			ListPage
			Page
		{ get; }

		private bool  _enabled;
		public
			bool
			Enabled {
			get {
				return _enabled;
			}
			set {
				if (_enabled == value) {
					return;
				}

				_enabled = value;

				FirePropertyChanged ("Enabled");
			}
		}

		private bool  _active;
		public
			bool
			Active {
			get {
				return _active;
			}
			set {
				if (_active == value) {
					return;
				}

				_active = value;

				FirePropertyChanged ("Active");
			}
		}
	}
}
