/*
 * Single-attachment editor built on the shared attachments editor. It caps the list at one item,
 * keeps its own validation rule list, and exposes that one item as the Attachment property, which
 * AttachmentEditorController keeps in step with the inherited list.
 */
using System.Diagnostics.CodeAnalysis;

namespace Cyriren.Presentation.Elements;

public class AttachmentEditor : AttachmentsEditorBase
{
    private Attachment? _attachment;

    public AttachmentEditor(string? caption) : base(caption)
    {
        AttachmentsQuantityLimit = 1;
        ValidationRules = new ValidationRulesList<AttachmentEditor>(this);
        // Selecting an entry opens its preview page only by way of the coordinator's
        // RunForRightPagesAsync step for this editor.
        SelectAttachmentDelegate = async entry =>
        {
            await PageCloseConfirmationCoordinator.RunForRightPagesAsync(this, () =>
            {
                entry.ShowPreviewPage(null);
            });
        };
    }

    public AttachmentEditor() : this(null){}

    public ValidationRulesList<AttachmentEditor> ValidationRules { get; }

    internal sealed override ValidationRulesList GetValidationRules() => ValidationRules;

    public Attachment? Attachment
    {
        get => _attachment;
        set
        {
            if (Equals(_attachment, value))
                return;

            _attachment = value;
            FirePropertyChanged();
        }
    }
}
