/*
 * Controls one slot of an attachments editor: it shows the open, add and remove buttons based on
 * whether the slot holds an attachment and whether the parent is enabled, and it handles their
 * clicks. The three click handlers share the _inProcess flag, so only one operation runs per slot
 * at a time, and each shows an activity indicator while it awaits. Add and remove change the
 * editor's Attachments collection. The collection-change handler in AttachmentsEditorController
 * then creates or drops the matching item elements.
 */
namespace Cyriren.Presentation.Controllers
{
	using System;
	using Presentation.Elements;
	using Presentation.Services;

	class AttachmentItemController : ElementController<AttachmentItem>
	{
		/// <summary>
		/// Set by whichever handler starts first and cleared in its finally block or on its early
		/// exit, so other clicks are ignored meanwhile.
		/// </summary>
		bool _inProcess;

		/// <summary>
		/// Null when the parent is not an AttachmentsEditor; the open handler checks for this,
		/// while add and remove assume the cast succeeds.
		/// </summary>
		AttachmentsEditor Editor => Element.Parent as AttachmentsEditor;

		protected override void Bind()
		{
			UpdateButtonStates();

			// Add and remove visibility depend on Element.Parent.IsEnabled(), so all button states
			// are refreshed whenever the parent's Visibility changes.
			Track(() => Element.Parent.Visibility, UpdateButtonStates);

			Element.OpenButton.Click += OnOpenButtonClick;
			Element.AddButton.Click += OnAddButtonClick;
			Element.RemoveButton.Click += OnRemoveButtonClick;
		}

		protected override void Unbind()
		{
			Element.OpenButton.Click -= OnOpenButtonClick;
			Element.AddButton.Click -= OnAddButtonClick;
			Element.RemoveButton.Click -= OnRemoveButtonClick;
		}

		async void OnOpenButtonClick(object sender, EventArgs e)
		{
			if (_inProcess)
			{
				return;
			}

			_inProcess = true;

			Element.OpenButton.ActivityIndicator.StartLoad();

			try
			{
				var editor = Editor;

				if(editor == null)
				{
					return;
				}

				// None falls back to preview, the same as DocumentViewer.
				if (editor.OpenMode == AttachmentOpenMode.None || editor.OpenMode == AttachmentOpenMode.DocumentViewer)
				{
					await Presentation.Elements.Attachment.DownloadAndPreview(Element.Attachment);
				}
				else if (editor.OpenMode == AttachmentOpenMode.ExternalProcess)
				{
					await Presentation.Elements.Attachment.DownloadAndOpen(Element.Attachment, Editor.SaveFileDialogPath);
				}
				else if (editor.OpenMode == AttachmentOpenMode.DocumentModifier)
				{
					var attachment = Element.Attachment;
					// The position is taken before editing so the save callback can put the
					// re-uploaded file back in the same place, e.g. index 2 is removed and a new
					// attachment is inserted at 2.
					var index = Editor.Attachments.IndexOf(Element.Attachment);

					await DocumentProcessor.Modify(x =>
					{
						x.Document = x.LoadDocumentFromAttachment(attachment);
						// On save, the edited buffer is uploaded under the original file name, and
						// the result replaces the old attachment through RemoveAt then Insert,
						// which raises Remove and Add notifications for the editor.
						x.SaveDelegate = async buffer =>
						{
							var loadedAttachment = new Presentation.Elements.Attachment(
								await Service<Services.IFileStorageService>.GetInstance().Upload(attachment.FileName, buffer),
								attachment.FileName);

							editor.Attachments.RemoveAt(index);
							editor.Attachments.Insert(index, loadedAttachment);
						};
					});
				}
			}
			catch (Exception ex)
			{
				// Exceptions are rewrapped so they leave this async void handler as
				// CyrirenException.
				throw new CyrirenException(ex);
			}
			finally
			{
				_inProcess = false;
				Element.OpenButton.ActivityIndicator.StopLoad();
			}
		}

		async void OnAddButtonClick(object sender, EventArgs e)
		{
			if (_inProcess)
			{
				return;
			}

			_inProcess = true;

			// The dialog runs before the try block, so a cancelled dialog (null or empty name)
			// must clear the flag itself.
			var fileName = await Service<Services.IFileSystemService>.GetInstance().ShowOpenFileDialog(Editor.OpenFileDialogPath, null, Editor.MimeTypes);

			if (string.IsNullOrEmpty(fileName))
			{
				_inProcess = false;
				return;
			}

			var editor = Editor;

			Element.AddButton.ActivityIndicator.StartLoad();

			try
			{
				// A null result adds nothing; the size limit is the editor's, already capped by
				// AttachmentsEditorController to the storage limit.
				var attachment = await Presentation.Elements.Attachment.Upload(fileName, Editor.AttachmentSizeLimit);

				if(attachment != null)
				{
					editor.Attachments.Add(attachment);
				}
			}
			catch (Exception ex)
			{
				throw new CyrirenException(ex);
			}
			finally
			{
				_inProcess = false;
				Element.AddButton.ActivityIndicator.StopLoad();
			}
		}

		async void OnRemoveButtonClick(object sender, EventArgs e)
		{
			if (_inProcess)
			{
				return;
			}

			var editor = Element.Parent as AttachmentsEditor;

			// Without storage deletion the attachment is only dropped from the list, at once and
			// without setting the flag.
			if(!editor.DeleteAttachmentIfRemoved)
			{
				editor.Attachments.Remove(Element.Attachment);

				return;
			}

			_inProcess = true;

			Element.OpenButton.ActivityIndicator.StartLoad();

			try
			{
				await Presentation.Elements.Attachment.Delete(Element.Attachment);
			}
			catch(Exception ex)
			{
				throw new CyrirenException(ex);
			}
			finally
			{
				_inProcess = false;
				Element.OpenButton.ActivityIndicator.StopLoad();

			}

			// Reached only after Delete completes; if it throws, the rethrow skips this and the
			// attachment stays listed.
			editor.Attachments.Remove(Element.Attachment);
		}

		void UpdateButtonStates()
		{
			UpdateOpenButtonState();
			UpdateAddButtonState();
			UpdateRemoveButtonState();
		}

		void UpdateOpenButtonState()
		{
			var openButton = Element.OpenButton;
			var attachment = Element.Attachment;

			openButton.HideIfTrueOrShow(attachment == null, "empty slot");

			openButton.FileName = attachment == null ? null : attachment.FileName;
			// An empty slot gets MimeType.CustomFile and no file name.
			openButton.MimeType = attachment == null ? MimeType.CustomFile : attachment.GetMimeType();
		}

		void UpdateAddButtonState()
		{
			var addButton = Element.AddButton;
			var attachment = Element.Attachment;

			addButton.ShowIfTrueOrHide(attachment == null, "empty slot");
			addButton.ShowIfTrueOrHide(Element.Parent.IsEnabled(), "enabled");
		}

		void UpdateRemoveButtonState()
		{
			var removeButton = Element.RemoveButton;
			var attachment = Element.Attachment;

			removeButton.HideIfTrueOrShow(attachment == null, "empty slot");
			removeButton.ShowIfTrueOrHide(Element.Parent.IsEnabled(), "enabled");
		}
	}
}
