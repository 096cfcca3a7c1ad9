/*
 * Base for read-only attachment displays. It holds a caption, the attachment list, a selection
 * that must be in that list, and a placeholder label kept as its child, plus a storage object
 * whose provider can be set directly or through UseOnlineStorage and UseCustomStorage. Unlike the
 * editor base, changing the list raises only the Attachments notice and runs no validation. The
 * IAttachmentsControl members forward to the internal ones.
 */
using System.Diagnostics.CodeAnalysis;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public class AttachmentsViewerBase : Control, ICaption, IAttachmentsControl
{
    private string? _caption;
    private Attachment? _selectedAttachment;
    private IReadOnlyList<Attachment>? _attachments;

    /// <summary>
    /// Marked as a container; the constructor makes EmptyContent its child.
    /// </summary>
    internal override bool IsContainer => true;
    internal Label EmptyContent { get; } = new Label();

    public AttachmentsViewerBase(string? caption)
    {
        _caption = caption;
        Storage = new AttachmentsStorage();

        EmptyContent.Text = "Пусто";
        EmptyContent.Parent = this;
    }

    public string? Caption
    {
        get => _caption;
        set => SetProperty(ref _caption, value);
    }

    public string? EmptyText
    {
        get => EmptyContent.Text;
        set
        {
            // Null restores the default placeholder text, and setting the same text again raises
            // no notice.
            value ??= "Пусто";
            if (EmptyText == value)
                return;

            EmptyContent.Text = value;
            FirePropertyChanged();
        }
    }

    public Action<SelectedAttachment>? SelectAttachmentDelegate { get; set; }
   
    /// <summary>
    /// Finds the first attachment with the given Id. Unknown Ids are ignored; otherwise the
    /// delegate, if set, gets the attachment paired with this viewer.
    /// </summary>
    internal void HitAttachment(Guid attachmentId)
    {
        var attachment = Attachments.FirstOrDefault(x => x.Id == attachmentId);
        if (attachment == null)
            return;

        SelectAttachmentDelegate?.Invoke(new SelectedAttachment(attachment, this));
    }

    internal AttachmentsStorage Storage { get; }

    /// <summary>
    /// The getter reads Storage.Provider, and the setter hands the value to Storage.UseProvider, as
    /// UseCustomStorage does.
    /// </summary>
    public IAttachmentsStorageProvider? AttachmentsStorageProvider
    {
        get => Storage.Provider;
        set => Storage.UseProvider(value);
    }
    public void UseOnlineStorage(string route)
    {
        Storage.UseOnlineStorageProvider(route);
    }

    public void UseCustomStorage(Action<CustomAttachmentsViewerStorageOptions> buildOptions)
    {
        var options = new CustomAttachmentsViewerStorageOptions();
        buildOptions(options);
        Storage.UseProvider(new CustomAttachmentsStorageProvder(options));
    }

    internal Attachment? SelectedAttachment
    {
        get => _selectedAttachment;
        set
        {
            if (ReferenceEquals(value, _selectedAttachment))
                return;

            if (value == null)
            {
                _selectedAttachment = null;
                FirePropertyChanged();
            }

            if (_attachments == null || _attachments.Count == 0)
                return;

            // A value not in the current list is ignored, leaving the old selection in place.
            if (!_attachments.Contains(value))
                return;

            _selectedAttachment = value;
            FirePropertyChanged();
        }
    }

    internal IReadOnlyList<Attachment> Attachments
    {
        get => _attachments ?? [];
        [param: AllowNull]
        set
        {
            if (_attachments.ListEqual(value))
                return;

            _attachments = value;
            // A selection missing from the new non-null list is cleared.
            if (SelectedAttachment != null && _attachments != null && !_attachments.Contains(SelectedAttachment))
                SelectedAttachment = null;

            FirePropertyChanged();
        }
    }

    AttachmentsStorage IAttachmentsControl.Storage => Storage;

    Attachment? IAttachmentsControl.SelectedAttachment
    {
        get => SelectedAttachment;
        set => SelectedAttachment = value;
    }

    IReadOnlyList<Attachment> IAttachmentsControl.Attachments
    {
        get => Attachments;
        set => Attachments = value;
    }

    void IAttachmentsControl.HitAttachment(Guid attachmentId) => HitAttachment(attachmentId);
}
