/*
 * Holds a stored file's id and file name, which are fixed at construction, plus a display name
 * that notifies only when its value actually differs. The static Download helper resolves the file
 * storage service and passes it the attachment's Id.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    public sealed class Attachment: BaseNotifyPropertyChanged
    {
        private string _displayName;
        public Attachment(Guid id, string fileName)
        {
            Id = id;
            FileName = fileName;
        }

        public Guid Id { get; private set; }

        public string DisplayName
        {
            get => _displayName;
            set
            {
                if (_displayName == value)
                    return;

                _displayName = value;
                FirePropertyChanged(nameof(DisplayName));
            }
        }

        public string FileName { get; private set; }

        /// <summary>
        /// Reads the attachment's bytes from the file storage service by its id.
        /// </summary>
        internal static Task<byte[]> Download(Attachment attachment)
        {
            // A null attachment throws NullReferenceException when Id is read.
            return Service<Services.IFileStorageService>.GetInstance().Download(attachment.Id);
        }
    }
}
