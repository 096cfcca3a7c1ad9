using System.Net;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Bindings;
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.Controllers;

/// <summary>
/// Applies an attachments control's file events from the view: an upload or removal replaces the
/// control's list with the file list the event carries; a failed upload gives an editor its error
/// message. Clicks go through AttachmentViewerFileClickController.
/// </summary>
internal class AttachmentEditorEventsController : BindingController<View, IAttachmentsControl>
{
    protected override void Start()
    {
        View.ViewStateEvent += OnViewStateEvent;
    }

    protected override void Finish()
    {
        View.ViewStateEvent -= OnViewStateEvent;

        base.Finish();
    }

    private void OnViewStateEvent(ViewStateEvent @event)
    {
        switch (@event.Type)
        {
            case ViewStateEventType.FileUploaded:
                if (@event.Data is FileUploadedEventData uploaded)
                    UpdateAttachments(uploaded.Files);
                if (Element is AttachmentsEditorBase editor)
                    editor.ActionErrorMessage = null;
                break;

            case ViewStateEventType.FileUploadFailed:
                if (@event.Data is FileUploadFailedEventData failed && Element is AttachmentsEditorBase failedEditor)
                    failedEditor.ActionErrorMessage = GetUploadErrorMessage(failedEditor, failed);
                break;

            case ViewStateEventType.FileRemoved:
                if (@event.Data is FileRemovedEventData removed)
                    UpdateAttachments(removed.Files);
                break;

            case ViewStateEventType.AllFilesUploaded:
                if (@event.Data is AllFilesUploadedEventData allUploaded)
                    UpdateAttachments(allUploaded.Files);
                break;
        }
    }

    /// <summary>
    /// The editor's message for the failed upload, or a plain one when it gives none.
    /// </summary>
    private static string GetUploadErrorMessage(AttachmentsEditorBase editor, FileUploadFailedEventData failed)
    {
        var response = failed.Response == null
            ? null
            : new AttachmentUploadResponse(failed.Response.Content?.ToString(), (HttpStatusCode?)failed.Response.StatusCode);
        return editor.GetUploadErrorMessageDelegate?.Invoke(new AttachmentActionErrorArgs(failed.File.ToString(), response))
               ?? $"Не удалось загрузить файл {failed.File}";
    }

    /// <summary>
    /// Attachments already in the list are kept by id, so their display names survive; new ids
    /// become attachments named by the file's name and extension. Files whose id is not a Guid are
    /// skipped.
    /// </summary>
    private void UpdateAttachments(List<FileAttachment>? files)
    {
        if (files == null)
            return;

        var attachments = new List<Attachment>();
        foreach (var file in files)
        {
            if (!Guid.TryParse(file.Id, out var id))
                continue;

            attachments.Add(Element.Attachments.FirstOrDefault(x => x.Id == id) ?? new Attachment(id, file.ToString()));
        }

        Element.Attachments = attachments;
    }
}
