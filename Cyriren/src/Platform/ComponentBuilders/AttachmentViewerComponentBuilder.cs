using Cyriren.Platform.Components;
using Cyriren.Platform.ViewStates;
using Cyriren.Presentation.Elements;
using System.IO;
using System.Linq;

namespace Cyriren.Platform.ComponentBuilders;

/// <summary>
/// Builds a single-file attachment viewer as the attachments viewer is built: a box with the file
/// list, which carries its own caption, then the empty-state label, shown only while there is no
/// file.
/// </summary>
internal class AttachmentViewerComponentBuilder : ComponentBuilder<AttachmentViewer>
{
    protected override BaseComponent BuildComponent()
    {
        var viewId = Element.BindedView!.Id;
        var boxDecorator = new BoxDecorator(viewId);

        boxDecorator.AddContent(
            new AttachmentViewerComponent(Element)
        );

        boxDecorator.AddContent(
            Element.EmptyContent
        );

        return boxDecorator;
    }

    /// <summary>
    /// The attachments viewer's state for the single file, named as in the attachments viewer.
    /// </summary>
    private sealed class AttachmentViewerComponent : BaseElementComponent<AttachmentViewer>
    {
        public AttachmentViewerComponent(AttachmentViewer viewer) : base(viewer)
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
