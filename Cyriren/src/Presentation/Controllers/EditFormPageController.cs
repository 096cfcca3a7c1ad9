/*
 * Wires an edit page's save, delete and cancel buttons; each sets CompletionState and closes the
 * page through its navigation. Save and delete do nothing while the form is Invalid. They copy
 * input into the model, await the matching delegate, then report the change through
 * ModelManager.FireUpdated. The page also closes when its ParentPage closes.
 */
namespace Cyriren.Presentation.Controllers
{
	using System;
	using Presentation.Elements;

	internal class EditFormPageController : ElementController<EditFormPage>
	{
		EditFormPage _parentForm;

		protected override void Bind()
		{
			UpdateControlsVisibility();

			Element.SaveButton.Click += OnSaveButtonClick;
			Element.DeleteButton.Click += OnDeleteButtonClick;
			Element.CancelButton.Click += OnCancelButtonClick;

			Track(() => Element.EditMode, UpdateControlsVisibility);

			_parentForm = Element.ParentPage;

			if (_parentForm != null)
			{
				_parentForm.Closed += OnParentPageClosed;
			}
		}

		protected override void Unbind()
		{
			if (_parentForm != null)
			{
				_parentForm.Closed -= OnParentPageClosed;
			}

			_parentForm = null;

			base.Unbind();
		}

		void OnParentPageClosed(object sender, EventArgs e)
		{
			Element.Close();
		}

		void OnElementAppeared(object sender, EventArgs e)
		{
			Element.Navigation.RequestWideState();
		}

		void UpdateControlsVisibility()
		{
			// Delete is shown only in Update mode.
			Element.DeleteButton.ShowIfTrueOrHide(Element.EditMode == EditMode.Update, "EditMode");
		}

		async void OnSaveButtonClick(object sender, EventArgs e)
		{
			if (Element.Invalid)
			{
				return;
			}

			if (Element.SaveDelegate != null)
			{
				// Model is read before UpdateModel, so FireUpdated receives the value from before
				// the update along with the current one.
				var oldModel = Element.Model;

				Element.UpdateModel();

				try
				{
					await Element.SaveDelegate();
				}
				catch (Exception ex)
				{
					// A failing delegate is rethrown wrapped, which skips FireUpdated, the
					// completion state and closing, so the page stays open.
					throw new CyrirenException(ex);
				}

				ModelManager.FireUpdated(oldModel, Element.Model);
			}

			Element.CompletionState = EditFormCompletionState.Commited;

			ClosePage();
		}

		async void OnDeleteButtonClick(object sender, EventArgs e)
		{
			if (Element.Invalid)
			{
				return;
			}

			if (Element.DeleteDelegate != null)
			{
				var oldModel = Element.Model;

				Element.UpdateModel();

				try
				{
					await Element.DeleteDelegate();
				}
				catch (Exception ex)
				{
					throw new CyrirenException(ex);
				}

				ModelManager.FireUpdated(oldModel, Element.Model);
			}

			Element.CompletionState = EditFormCompletionState.Deleted;

			ClosePage();
		}

		void OnCancelButtonClick(object sender, EventArgs e)
		{
			Element.CompletionState = EditFormCompletionState.Cancelled;

			ClosePage();
		}

		void ClosePage()
		{
			Element.Navigation.Close();
		}
	}
}
