/*
 * Base for attachment-editing entries. It holds the attachment list as the entry's value, a
 * selection that must belong to that list, limits, accepted file types, and a storage object whose
 * provider is chosen by UseOnlineStorage or UseCustomStorage. Setting the list raises change
 * notices for Attachments and Value and then revalidates, while SetValue, GetValue and
 * IsValueEquals route the entry's generic value through that list. The IAttachmentsControl members
 * forward to the internal ones so code holding the interface can reach them.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Presentation.Elements;

public abstract class AttachmentsEditorBase : Entry, IAttachmentsControl
{
    private string[]? _acceptTypes;
    private AttachmentsLoaderVariant? _loaderVariant;
    private string? _actionErrorMessage;

    private Attachment? _selectedAttachment;
    private IReadOnlyList<Attachment>? _attachments;
    /// <summary>
    /// Defaults to int.MaxValue; AttachmentEditor sets it to 1.
    /// </summary>
    private int _attachmentsQuantityLimit = int.MaxValue;

    internal AttachmentsEditorBase(string? caption) : base(caption)
    {
        Storage = new AttachmentsStorage();
    }

    public string[]? AcceptFileTypes
    {
        get => _acceptTypes;
        set => SetProperty(ref _acceptTypes, value);
    }

    public AttachmentsLoaderVariant? LoaderVariant
    {
        get => _loaderVariant;
        set => SetProperty(ref _loaderVariant, value);
    }

    public Action<SelectedAttachment>? SelectAttachmentDelegate { get; set; }

    /// <summary>
    /// Looks up the first attachment with the given Id in the current list. An Id not in the list
    /// is ignored; otherwise the delegate, if set, gets the attachment paired with this editor.
    /// </summary>
    internal void HitAttachment(Guid attachmentId)
    {
        var attachment = Attachments.FirstOrDefault(x => x.Id == attachmentId);
        if (attachment == null)
            return;

        SelectAttachmentDelegate?.Invoke(new SelectedAttachment(attachment, this));
    }

    internal AttachmentsStorage Storage { get; }

    public void UseOnlineStorage(string route)
    {
        Storage.UseOnlineStorageProvider(route);
    }

    /// <summary>
    /// Each call builds fresh options filled by the callback, so settings from an earlier call do
    /// not carry over.
    /// </summary>
    public void UseCustomStorage(Action<CustomAttachmentsEditorStorageOptions> buildOptions)
    {
        var options = new CustomAttachmentsEditorStorageOptions();
        buildOptions(options);
        Storage.UseProvider(new CustomAttachmentsStorageProvder(options));
    }

    public int AttachmentsQuantityLimit
    {
        get => _attachmentsQuantityLimit;
        set => SetProperty(ref _attachmentsQuantityLimit, value);
    }

    /// <summary>
    /// Unlike the other settings here, this one raises no change notice.
    /// </summary>
    public long AttachmentSizeLimit { get; set; }

    internal string? ActionErrorMessage
    {
        get => _actionErrorMessage;
        set => SetProperty(ref _actionErrorMessage, value);
    }

    public Func<AttachmentActionErrorArgs, string?>? GetUploadErrorMessageDelegate { get; set; }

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

            // A non-null value is stored only if it is in the current list; with no list or an
            // empty list the call changes nothing.
            if (_attachments == null || _attachments.Count == 0)
                return;

            if (!_attachments.Contains(value))
                return;

            _selectedAttachment = value;
            FirePropertyChanged();
        }
    }

    internal IReadOnlyList<Attachment> Attachments
    {
        // Reads never return null: a list that is unset or set to null reads as empty.
        get => _attachments ?? [];
        [param: AllowNull]
        set
        {
            if (_attachments.ListEqual(value))
                return;

            _attachments = value;
            // A selection missing from the new list is cleared before the notices go out.
            if (SelectedAttachment != null && _attachments != null && !_attachments.Contains(SelectedAttachment))
                SelectedAttachment = null;

            FirePropertyChanged();
            FirePropertyChanged(nameof(Value));
            Validate(InvalidVisualState.Attention);
        }
    }

    internal sealed override void SetValue(object? value)
    {
        // A value that is not an attachment list becomes null, which then reads back as an empty
        // list.
        Attachments = value as IReadOnlyList<Attachment>;
    }

    internal sealed override object GetValue()
    {
        return Attachments;
    }

    internal sealed override bool IsValueEquals(object? oldValue, object? newValue)
    {
        var oldAttachments = (oldValue as IReadOnlyList<Attachment>);
        var newAttachments = (newValue as IReadOnlyList<Attachment>);

        return oldAttachments.ListEqual(newAttachments);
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
