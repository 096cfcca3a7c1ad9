/*
 * Mirrors an element's Enabled flag into its visibility as VisibleEnabled or VisibleDisabled,
 * under a rule name of its own.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements.Controllers
{
    internal class EnabledController : Controller<IEnabled>
    {
        private const string ENABLED_STATE_VISIBILITY_RULE = "enabled state";

        /// <summary>
        /// Only elements that are Element can start, which keeps the cast in UpdateVisibility from
        /// yielding null.
        /// </summary>
        protected override bool CanStart => Element is Element;

        protected override void Start()
        {
            InvokeAndTrack(() => Element.Enabled, UpdateVisibility);
        }

        private void UpdateVisibility()
        {
            Element element = Element as Element;

            if (Element.Enabled)
                element.SetVisibility(Visibility.VisibleEnabled, ENABLED_STATE_VISIBILITY_RULE);
            else
                element.SetVisibility(Visibility.VisibleDisabled, ENABLED_STATE_VISIBILITY_RULE);
        }
    }
}
