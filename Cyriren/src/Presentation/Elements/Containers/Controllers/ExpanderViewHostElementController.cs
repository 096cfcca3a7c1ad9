/*
 * Keeps the ExpanderView back-pointer on the expander's content in step with Element.Content.
 * Start tracks Content and also applies it once at once; on each change the pointer is cleared on
 * the old content before it is set on the new, so a replaced element does not keep pointing at
 * this expander. Finish clears the pointer on the current content and drops the cached reference
 * before base cleanup.
 */
using Cyriren.Presentation.Elements.Controllers;

namespace Cyriren.Presentation.Elements.Containers.Controllers
{
    /// <summary>
    /// Mirrors Element.ExpanderView back-pointer
    /// </summary>
    internal class ExpanderViewHostElementController : Controller<ExpanderView>
    {
        private Element _content;

        protected override void Start()
        {
            Track(() => Element.Content, UpdateContent);
            UpdateContent();
        }

        protected override void Finish()
        {
            if (_content != null)
            {
                _content.ExpanderView = null;
            }

            _content = null;

            base.Finish();
        }

        private void UpdateContent()
        {
            // Remove parent reference from old content
            if (_content != null)
            {
                _content.ExpanderView = null;
            }

            // Set new content parent
            _content = Element.Content;

            if (_content != null)
            {
                _content.ExpanderView = Element;
            }
        }
    }
}
