/*
 * Shows the EmptyContent placeholder of a TabSelectorView exactly when Content is null, keeping it
 * in step with Content through InvokeAndTrack.
 */
namespace Cyriren.Presentation.Controllers
{
    using Cyriren.Presentation.Elements;

    internal sealed class TabSelectorViewController : Controller<TabSelectorView>
    {
        protected override void Start()
        {
            InvokeAndTrack(() => Element.Content, UpdateEmptyContentVisibility);
        }

        private void UpdateEmptyContentVisibility()
        {
            Element.EmptyContent.ShowIfTrueOrHide(Element.Content == null, "Empty");
        }
    }
}
