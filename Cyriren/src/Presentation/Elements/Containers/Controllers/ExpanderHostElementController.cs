/*
 * Keeps the expander's current content pointing back at it: each time Content changes, the old
 * content's Expander is cleared before the new one is set, and Finish clears the last link.
 */
namespace Cyriren.Presentation.Elements.Containers.Controllers
{
    class ExpanderHostElementController : Controller<Expander>
    {
        protected override void Start()
        {
            Track(()=>Element.Content, UpdateContent);
            UpdateContent();
        }

        protected override void Finish()
        {
            if(_content != null)
                _content.Expander = null;

            _content = null;

            base.Finish();
        }

        void UpdateContent()
        {
            if(_content != null)
                _content.Expander = null;

            _content = Element.Content;

            if(_content != null)
                _content.Expander = Element;
        }

        Element _content;
    }
}
