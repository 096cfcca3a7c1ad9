/*
 * Executable button that shows a file name and a MIME type and owns an activity indicator; both
 * values notify listeners only when they change.
 */
namespace Cyriren.Presentation.Elements
{
    internal class AttachmentOpenButton : Executable
    {
        internal ActivityIndicator ActivityIndicator { get; } = new ActivityIndicator();

        public AttachmentOpenButton()
        {
            ActivityIndicator.Parent = this;
        }

        private string _fileName;

        public string FileName
        {
            get { return _fileName; }
            set
            {
                // Strings compare by value, so assigning an equal string from another source
                // raises no notification.
                if (_fileName == value)
                    return;
                _fileName = value;
                FirePropertyChanged(nameof(FileName));
            }
        }

        private MimeType _mimeType;

        public MimeType MimeType
        {
            get { return _mimeType; }
            set
            {
                if (_mimeType == value)
                    return;
                _mimeType = value;
                FirePropertyChanged(nameof(MimeType));
            }
        }
    }
}
