/*
 * Attachment control with storage, a list and a selection, raising property changes; HitAttachment
 * takes an attachment id.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

interface IAttachmentsControl : INotifyPropertyChanged
{
	AttachmentsStorage Storage { get; }
	Attachment SelectedAttachment { get; set; }
	IReadOnlyList<Attachment> Attachments { get; set; }
	void HitAttachment(Guid attachmentId);
}
