/*
 * Turns an attachments viewer element into a view state that carries its caption, the selected
 * attachment's id as a string, and one file entry per attachment.
 */
using Cyriren.Platform;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.IO;
using System.Linq;

namespace Cyriren.Platform.Components
{
  internal class AttachmentsViewerComponent : BaseElementComponent<AttachmentsViewer>
  {
    public AttachmentsViewerComponent(AttachmentsViewer viewer) : base(viewer)
    {
    }

    protected override IViewState BuildViewState()
    {
      return new AttachmentsViewState
      {
        Id = Id,
        Label = Element.Caption,
        SelectedFileId = Element.SelectedAttachment?.Id.ToString(),
        Files = Element
          .Attachments
          .Select(x => new FileAttachment { Id = x.Id.ToString(), Name = x.DisplayName.IsNullOrEmpty() ? Path.GetFileNameWithoutExtension(x.FileName) : x.DisplayName, Extension = Path.GetExtension(x.FileName) })
          .ToList()
      };
    }
  }
}
