using System;

namespace Cyriren.Presentation.Elements
{
    public sealed class AttachmentsStorage : BaseNotifyPropertyChanged
    {
        IAttachmentsStorageProvider _provider;

        internal AttachmentsStorage()
        {
            // Until a provider is chosen, the URLs are empty strings and download or view throws.
            _provider = new NotInitializedProvider();
        }

        internal void UseLocalFolder(string path)
        {
            // A local folder cannot be used in the browser, so this throws there instead of
            // switching providers.
            if (Application.PlatformType == PlatformType.Browser)
                throw new Exception("Данный тип хранилища не поддерживается при работе через браузер");

            _provider = new FileSystemStorageProvider(path);
        }

        public void UseOnlineStorage(string baseRoute)
        {
            // Replaces any earlier provider; the last call wins.
            _provider = new EmbeddedOnlineStorageProvider(baseRoute);
        }

        internal void StartDownload(Guid attachmentId) => _provider.StartDownload(attachmentId);

        internal void View(Guid attachmentId) => _provider.View(attachmentId);

        internal string FileUploadUrl => _provider.UploadFileUrl;

        internal string FileDeleteUrl => _provider.DeleteFileUrl;

        /// <summary>
        /// True once any real provider has been set.
        /// </summary>
        public bool Initialized => _provider is not NotInitializedProvider;

        private class NotInitializedProvider : IAttachmentsStorageProvider
        {
            private const string ExceptionMessage = "Attachments storage frovider is not initialized";
            
            public string UploadFileUrl => string.Empty;

            public string DeleteFileUrl => string.Empty;

            public void StartDownload(Guid attachmentId)
            {
                throw new Exception(ExceptionMessage);
            }

            public void View(Guid attachmentId)
            {
                throw new Exception(ExceptionMessage);
            }
        }

        private class FileSystemStorageProvider : IAttachmentsStorageProvider
        {
            private readonly string _path;

            public FileSystemStorageProvider(string path)
            {
                _path = path;
            }

            public bool IsSupported => true;

            public string UploadFileUrl => "attachments/upload";
            public string DeleteFileUrl => "attachments/delete";

            public void StartDownload(Guid attachmentId)
            {
                throw new NotImplementedException();
            }

            public void View(Guid attachmentId)
            {
                throw new NotImplementedException();
            }
        }

        private class EmbeddedOnlineStorageProvider : IAttachmentsStorageProvider
        {
            private readonly string _baseRoute;

            public EmbeddedOnlineStorageProvider(string baseRoute)
            {
                _baseRoute = baseRoute;
            }

            public bool IsSupported => true;

            public string UploadFileUrl => $"{_baseRoute}/upload";
            public string DeleteFileUrl => $"{_baseRoute}/delete";

            public void StartDownload(Guid id)
            {
                // Download passes false and view passes true to the URL delegate; the id uses
                // format D, the hyphenated 32-hex-digit form. Nothing opens when no delegate is
                // set.
                Application.Current.OpenUrlDelegate?.Invoke($"{_baseRoute}/download?id={id:D}", false);
            }

            public void View(Guid id)
            {
                Application.Current.OpenUrlDelegate?.Invoke($"{_baseRoute}/view?id={id:D}", true);
            }
        }

        private interface IAttachmentsStorageProvider
        {
            public string UploadFileUrl { get; }

            public string DeleteFileUrl { get; }
                
            void StartDownload(Guid attachmentId);
            void View(Guid attachmentId);
        }
    }
}
