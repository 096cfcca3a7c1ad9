/*
 * Hides a label while its text is null or whitespace when HiddenIfEmpty is set, and otherwise
 * shows and enables it under the same rule name.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    internal class LabelController : Controller<Label>
    {
        private const string HIDDEN_IF_EMPTY = "hidden if empty";

        protected override void Start()
        {
            InvokeAndTrack(() => Element.HiddenIfEmpty, UpdateVisibility);
            Track(() => Element.Text, UpdateVisibility);
        }

        private void UpdateVisibility()
        {
            if (Element.HiddenIfEmpty)
            {
                Element.HideIfTrueOrShow(string.IsNullOrWhiteSpace(Element.Text), HIDDEN_IF_EMPTY);
            }
            else
            {
                // Turning HiddenIfEmpty off undoes a hide this rule applied earlier.
                Element.ShowAndEnable(HIDDEN_IF_EMPTY);
            }
        }
    }
}
