/*
 * Wires an edit form's save, delete and cancel actions and records how the form was completed;
 * cancel only marks it Cancelled. Save and delete run as the buttons' async actions. Each calls
 * the form's delegate, reports success to ModelManager, sets CompletionState and closes the page;
 * on failure it shows an error in the footer and keeps the page open. The form also closes when
 * its parent form page closes, through a subscription that Finish removes.
 */
namespace Cyriren.Presentation.Elements.Controllers
{
    internal class EditFormPageController : Controller<EditFormPage>
    {
        private FormPage _parentForm;

        protected override void Start()
        {
            UpdateControlsVisibility();

            Element.CancelDelegate = () =>
            {
                Element.CompletionState = EditFormCompletionState.Cancelled;

                return Task.CompletedTask;
            };

            Element.SaveButton.AsyncActionDelegate = OnSaveButtonClick;
            Element.DeleteButton.AsyncActionDelegate = OnDeleteButtonClick;

            // The delete button is shown only in Update mode and is re-evaluated whenever EditMode
            // changes.
            Track(() => Element.EditMode, UpdateControlsVisibility);

            _parentForm = Element.ParentPage;

            if (_parentForm != null)
            {
                _parentForm.Closed += OnParentPageClosed;
            }
        }

        protected override void Finish()
        {
            if (_parentForm != null)
            {
                _parentForm.Closed -= OnParentPageClosed;
            }

            _parentForm = null;

            base.Finish();
        }

        private void OnParentPageClosed(object sender, EventArgs e)
        {
            // Closing with the parent keeps the edit page from outliving the form it belongs to.
            Element.Close();
        }

        private void UpdateControlsVisibility()
        {
            Element.DeleteButton.ShowIfTrueOrHide(Element.EditMode == EditMode.Update, "EditMode");
        }

        private async Task OnSaveButtonClick()
        {
            if (Element.Invalid)
                return;

            if (Element.SaveDelegate != null)
            {
                // In Create mode there is no previous model, so the old value passed to
                // FireUpdated and restored on failure is null.
                object oldModel = Element.EditMode == EditMode.Create ? null : Element.Model;

                try
                {
                    Element.UpdateModel();

                    await Element.SaveDelegate();
                }
                catch (Exception e)
                {
                    CyrirenException cyrirenException = e as CyrirenException;

                    if (cyrirenException == null)
                    {
                        // Only non-Cyriren exceptions go to the global handler; Cyriren ones show
                        // just their message.
                        Application.Current.HandleUnhandledException(e);
                    }

                    // Failures are caught here rather than passed to the button, so the indicator
                    // stops, the model captured before UpdateModel is put back, and the page stays
                    // open for another try.
                    Element.Model = oldModel;
                    Element.FooterActionPanel.ErrorMessage = cyrirenException != null ? cyrirenException.Message : "При сохранении возникла ошибка";

                    return;
                }

                ModelManager.FireUpdated(oldModel, Element.Model);
            }
            // With no SaveDelegate the form still counts as committed and closes.
            Element.CompletionState = EditFormCompletionState.Commited;
            ClosePage();
        }

        private async Task OnDeleteButtonClick()
        {
            if (Element.DeleteDelegate != null)
            {
                object oldModel = Element.Model;

                try
                {
                    await Element.DeleteDelegate();
                }
                catch (Exception e)
                {
                    CyrirenException cyrirenException = e as CyrirenException;

                    if (cyrirenException == null)
                    {
                        Application.Current.HandleUnhandledException(e);
                    }

                    // Unlike save, a failed delete does not restore the model, because delete
                    // never calls UpdateModel.
                    Element.FooterActionPanel.ErrorMessage = cyrirenException != null ? cyrirenException.Message : "При удалении возникла ошибка";

                    return;
                }

                ModelManager.FireDeleted(oldModel);
            }

            Element.CompletionState = EditFormCompletionState.Deleted;

            ClosePage();
        }

        private void ClosePage()
        {
            Element.Navigation.Close();
        }
    }
}
