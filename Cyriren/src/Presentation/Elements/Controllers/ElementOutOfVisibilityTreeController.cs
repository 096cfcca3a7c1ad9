/*
 * Keeps an element's OutOfVisibilityTree flag true when the element itself is hidden or its parent
 * is already out of the visibility tree. The controller follows the current parent's property
 * changes and resubscribes whenever Parent changes. A change to a parent's flag therefore
 * recomputes the child's, which passes on down the tree.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal sealed class ElementOutOfVisibilityTreeController : Controller<Element>
    {
        private Element _parent;

        protected override void Start()
        {
            InvokeAndTrack(() => Element.Parent, SubscribeOnParentVisibilityChanged);
            InvokeAndTrack(() => Element.Visibility, UpdateOutOfVisibilityTree);
        }

        protected override void Finish()
        {
            if (_parent != null)
            {
                _parent.PropertyChanged -= OnParentChanged;

                _parent = null;
            }

            base.Finish();
        }

        private void SubscribeOnParentVisibilityChanged()
        {
            // Detaching from the previous parent first keeps a reparented element from reacting to
            // its old parent.
            if (_parent != null)
                _parent.PropertyChanged -= OnParentChanged;

            _parent = Element.Parent;

            if (_parent != null)
            {
                _parent.PropertyChanged += OnParentChanged;

                UpdateOutOfVisibilityTree();
            }
        }

        private void OnParentChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName != nameof(Element.OutOfVisibilityTree)) return;

            UpdateOutOfVisibilityTree();
        }

        private void UpdateOutOfVisibilityTree()
        {
            Element.OutOfVisibilityTree = _parent is { OutOfVisibilityTree: true } || Element.IsHidden();
        }
    }
}
