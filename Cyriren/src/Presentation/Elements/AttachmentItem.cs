/*
 * One attachment row: open, add and remove buttons, all parented to the item in the constructor,
 * plus the attachment shown and two change-notifying flags.
 */
namespace Cyriren.Presentation.Elements
{
    internal class AttachmentItem : ComplexElement
    {
        public AttachmentOpenButton OpenButton { get; } = new AttachmentOpenButton();

        public AttachmentAddButton AddButton { get; } = new AttachmentAddButton();

        public Command RemoveButton { get; } = new Command();

        public AttachmentItem()
        {
            OpenButton.Parent = this;
            AddButton.Parent = this;
            RemoveButton.Parent = this;
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the buttons are parented before the
        /// attachment is stored; the attachment cannot be replaced from outside afterwards.
        /// </summary>
        public AttachmentItem(Attachment attachment) : this()
        {
            Attachment = attachment;
        }

        public Attachment Attachment { get; private set; }

        private bool _invalid;

        public bool Invalid
        {
            get { return _invalid; }
            set
            {
                // Each flag raises PropertyChanged only on a real change, so setting the same
                // value twice notifies once.
                if (_invalid == value)
                    return;
                _invalid = value;
                FirePropertyChanged(nameof(Invalid));
            }
        }

        private bool _warned;

        public bool Warned
        {
            get { return _warned; }
            set
            {
                if (_warned == value)
                    return;
                _warned = value;
                FirePropertyChanged(nameof(Warned));
            }
        }
    }
}
