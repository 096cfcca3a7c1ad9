/*
 * Keeps an entry registered in the Entries of its nearest enclosing FormPage. The registration
 * moves when the entry's parent changes and is removed when the controller finishes.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    internal sealed class FormPageEntryController : Controller<Entry>
    {
        private FormPage _formPage;

        protected override void Start()
        {
            InvokeAndTrack(() => Element.Parent, UpdateParentFormEntries);
        }

        protected override void Finish()
        {
            if (_formPage != null)
            {
                _formPage.Entries.Remove(Element);

                _formPage = null;
            }

            base.Finish();
        }

        private void UpdateParentFormEntries()
        {
            FormPage newParentForm = Element.FindParent<FormPage>();

            // Returning when the form is unchanged stops a parent change within the same form from
            // adding the entry twice.
            if (newParentForm == _formPage)
                return;

            if (_formPage != null)
            {
                _formPage.Entries.Remove(Element);
            }

            _formPage = newParentForm;

            if (newParentForm != null)
            {
                _formPage.Entries.Add(Element);
            }
        }
    }
}
