using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.IO;
using System.Linq;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Builds a single-file attachment editor as the attachments editor is built: a box with the file
/// list, which carries its own caption, then the validation message. The list takes at most one
/// file.
/// </summary>
internal class AttachmentEditorComponentBuilder : ComponentBuilder<AttachmentEditor>
{
    private static readonly Style _validationMessageStyle = new Style("margin-top", "8px");

    protected override BaseComponent BuildComponent()
    {
        var viewId = Element.BindedView!.Id;
        var boxDecorator = new BoxDecorator(viewId);

        var validationMessage = new ValidationMessageComponent(viewId, Element);
        validationMessage.WithStyle(_validationMessageStyle);

        boxDecorator.AddContent(
            new AttachmentEditorComponent(Element),
            validationMessage
        );

        return boxDecorator;
    }

    /// <summary>
    /// The attachments editor's state for the single file: files are named as in the viewer, the
    /// upload and remove addresses come from the storage, and the count is capped at one.
    /// </summary>
    private sealed class AttachmentEditorComponent : BaseElementComponent<AttachmentEditor>
    {
        public AttachmentEditorComponent(AttachmentEditor editor) : base(editor)
        {
        }

        protected override IViewState BuildViewState()
        {
            var storage = Element.Storage;

            return new AttachmentsEditState
            {
                Id = Id,
                Label = Element.Caption,
                Attention = !Element.ValidationState.IsValid,
                SelectedFileId = Element.SelectedAttachment?.Id.ToString(),
                Files = Element
                    .Attachments
                    .Select(x => new FileAttachment { Id = x.Id.ToString(), Name = x.DisplayName.IsNullOrEmpty() ? Path.GetFileNameWithoutExtension(x.FileName) : x.DisplayName, Extension = Path.GetExtension(x.FileName) })
                    .ToList(),
                Transfer = storage.Initialized
                    ? new HttpAttachmentTransfer { UploadUrl = storage.FileUploadUrl, RemoveUrl = storage.FileDeleteUrl }
                    : new FakeAttachmentTransfer(),
                Accept = Element.AcceptFileTypes == null ? null : string.Join(",", Element.AcceptFileTypes),
                // A read-only or disabled editor, or one already holding its file, takes no more.
                CanAdd = Element.IsVisibleAndEnabled() && !Element.Readonly && Element.Attachments.Count < 1,
                MaxCount = 1
            };
        }
    }
}
