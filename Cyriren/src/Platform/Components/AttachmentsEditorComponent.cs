using Cyriren.Platform;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.IO;
using System.Linq;

namespace Cyriren.Platform.Components
{
  /// <summary>
  /// Turns an attachments editor into an editable file list. Files are named as in the viewer; the
  /// upload and remove addresses come from the editor's storage, and until a storage is chosen the
  /// state keeps the mock transfer.
  /// </summary>
  internal class AttachmentsEditorComponent : BaseElementComponent<AttachmentsEditor>
  {
    public AttachmentsEditorComponent(AttachmentsEditor editor) : base(editor)
    {
    }

    protected override IViewState BuildViewState()
    {
      var limit = Element.AttachmentsQuantityLimit;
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
        // A read-only or disabled editor and one at its limit take no more files.
        CanAdd = Element.IsVisibleAndEnabled() && !Element.Readonly && Element.Attachments.Count < limit,
        // The default int.MaxValue means no limit and is not sent.
        MaxCount = limit == int.MaxValue ? null : limit
      };
    }
  }
}
