/*
 * Keeps an element hidden while its parent is hidden. Start tracks Element.Parent, moves the
 * PropertyChanged handler from the old parent to the new one, and applies the new parent's hidden
 * state at once. Finish detaches from the current parent.
 */
using System.ComponentModel;
using System.Linq.Expressions;

namespace Cyriren.Presentation.Elements.Controllers {
    sealed class ElementParentVisibilityController : Controller<Element> {
        Element _parent;

        protected override void Start() {
            InvokeAndTrack(() => Element.Parent, SubscribeOnParentVisibilityChanged);
        }
        protected override void Finish() {
            if (_parent != null) {
                _parent.PropertyChanged -= OnParentChanged;
                _parent = null;
            }
            base.Finish();
        }

        void SubscribeOnParentVisibilityChanged() {
            // Detaching first stops a replaced parent from still driving this element's
            // visibility.
            if (_parent != null) {
                _parent.PropertyChanged -= OnParentChanged;
            }
            _parent = Element.Parent;
            // When the new parent is null nothing is re-applied, so the element keeps its last
            // state.
            if (_parent != null) {
                _parent.PropertyChanged += OnParentChanged;
                Element.HideIfTrueOrShow(_parent.IsHidden(), "parent");
            }
        }

        void OnParentChanged(object sender, PropertyChangedEventArgs e) {
            if (e.PropertyName != nameof(Element.Visibility)) {
                return;
            }
            // Only Visibility changes matter here, and each one re-applies the parent's state
            // under the "parent" reason.
            Element.HideIfTrueOrShow(_parent.IsHidden(), "parent");
        }
    }
}
