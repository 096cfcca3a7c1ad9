/*
 * Implements an entry editor whose value is a read-only list of attachments, with a storage
 * object, accepted file types, quantity and size limits, and its own validation rule list. Setting
 * Attachments, directly or through SetValue, compares lists with ListEqual, clears a selection no
 * longer in the new list, raises Attachments and Value notifications, then validates. Selection is
 * limited to members of the current list, and HitAttachment finds an attachment by id and passes
 * it with the editor to SelectAttachmentDelegate.
 */
using System;
using System.Linq;
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements
{
    public class AttachmentsEditor : Entry, IAttachmentsControl
    {
        private string[] _acceptTypes;
        private Attachment _selectedAttachment;
        private IReadOnlyList<Attachment> _attachments = null;
        private int _attachmentsQuantityLimit = int.MaxValue;
        
        public AttachmentsEditor(string caption) : base(caption)
        {
            Storage = new AttachmentsStorage();
            ValidationRules = new ValidationRulesList<AttachmentsEditor>(this);
        }

        public AttachmentsEditor() : this(null)
        {

        }

        public string[] AcceptFileTypes
        {
            get => _acceptTypes;
            set => SetProperty(ref _acceptTypes, value);
        }

        public Action<SelectedAttachment> SelectAttachmentDelegate { get; set; }

        internal void HitAttachment(Guid attachmentId)
        {
            // Attachments never returns null, so an unset or empty list just finds nothing and the
            // delegate is not called.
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

        public int AttachmentsQuantityLimit
        {
            get => _attachmentsQuantityLimit;
            set => SetProperty(ref _attachmentsQuantityLimit, value);
        }

        public long AttachmentSizeLimit { get; set; }

        public ValidationRulesList<AttachmentsEditor> ValidationRules { get; }

        internal override ValidationRulesList GetValidationRules() => ValidationRules;

        internal Attachment SelectedAttachment
        {
            get => _selectedAttachment;
            set
            {
                if (value == _selectedAttachment) return;
                // Clearing falls through to the checks below; with a non-empty list holding no
                // null entries, Contains(null) is false, so the notification fires once.
                if (value == null)
                {
                    _selectedAttachment = null;
                    FirePropertyChanged(nameof(SelectedAttachment));
                }

                // A non-null value is ignored while there is no list or it is empty, so a
                // selection cannot be set before Attachments.
                if (_attachments == null || _attachments.Count == 0)
                    return;
                
                if (!_attachments.Contains(value))
                    return;
                
                _selectedAttachment = value;
                FirePropertyChanged(nameof(SelectedAttachment));
            }
        }

        public IReadOnlyList<Attachment> Attachments
        {
            get => _attachments ?? Array.Empty<Attachment>();
            set
            {
                // ListEqual is an extension call, so it runs even while _attachments is still
                // null.
                if (_attachments.ListEqual(value))
                    return;

                _attachments = value;

                // When the new list is null this check is skipped and the previous selection is
                // kept.
                if(SelectedAttachment != null && _attachments != null)
                    if (!_attachments.Contains(SelectedAttachment))
                        SelectedAttachment = null;

                FirePropertyChanged(nameof(Attachments));
                FirePropertyChanged(nameof(Value));
                Validate(InvalidVisualState.Attention);
            }
        }

        internal override void SetValue(object value)
        {
            Attachments = value as IReadOnlyList<Attachment>;
        }

        internal override object GetValue()
        {
            return Attachments;
        }

        internal override bool IsValueEquals(object oldValue, object newValue)
        {
            var oldValues = oldValue as IReadOnlyList<Attachment>;
            var newValues = newValue as IReadOnlyList<Attachment>;
            // Values that are not attachment lists become null through as and are compared by
            // ListEqual as null.
            return oldValues.ListEqual(newValues);
        }

        AttachmentsStorage IAttachmentsControl.Storage => Storage;
        
        Attachment IAttachmentsControl.SelectedAttachment
        {
            get => SelectedAttachment;
            set => SelectedAttachment = value;
        }

        void IAttachmentsControl.HitAttachment(Guid attachmentId) => HitAttachment(attachmentId);
    }
}
