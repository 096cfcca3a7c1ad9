/*
 * Holds the attachment provider that an attachments control works through, and forwards download,
 * view and upload or delete URL requests to it. It starts with a placeholder provider, and each
 * Use method swaps in a local folder provider, a route-based online provider or one supplied by
 * the caller. The online provider builds every URL from one base route and hands the result to the
 * application's URL-opening delegate or its print call.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    public sealed class AttachmentsStorage : BaseNotifyPropertyChanged
    {
        internal AttachmentsStorage()
        {
            // Until a provider is chosen, the URLs are empty strings and download or view throws.
            Provider = new NotInitializedProvider();
        }

        /// <summary>
        /// The setter is private, so only the Use methods change the provider, and no
        /// property-changed notification is raised when they do.
        /// </summary>
        public IAttachmentsStorageProvider Provider { get; private set; }

        internal void UseLocalFolder(string path)
        {
            // A local folder cannot be used in the browser, so this throws there instead of
            // switching providers.
            if (Application.PlatformType == PlatformType.Browser)
                throw new Exception("Данный тип хранилища не поддерживается при работе через браузер");

            Provider = new FileSystemStorageProvider(path);
        }

        public void UseOnlineStorageProvider(string baseRoute)
        {
            // Replaces any earlier provider; the last call wins.
            Provider = new EmbeddedOnlineStorageProvider(baseRoute);
        }

        /// <summary>
        /// Any implementation is accepted as given, so Initialized turns true after this call.
        /// </summary>
        public void UseProvider(IAttachmentsStorageProvider provider)
        {
            Provider = provider;
        }

        /// <summary>
        /// These members read Provider on every call rather than caching it, so they always follow
        /// the provider that was set last.
        /// </summary>
        internal void StartDownload(Attachment attachment) => Provider.StartDownload(attachment);

        internal void View(Attachment attachment) => Provider.View(attachment);

        internal string FileUploadUrl => Provider.UploadFileUrl;

        internal string FileDeleteUrl => Provider.DeleteFileUrl;

        /// <summary>
        /// True once any real provider has been set.
        /// </summary>
        public bool Initialized => Provider is not NotInitializedProvider;

        /// <summary>
        /// Initialized detects this type, so a control can check it before relying on the URLs or
        /// actions.
        /// </summary>
        private class NotInitializedProvider : IAttachmentsStorageProvider
        {
            private const string ExceptionMessage = "Attachments storage frovider is not initialized";
            
            public string UploadFileUrl => string.Empty;

            public string DeleteFileUrl => string.Empty;

            public void StartDownload(Attachment attachment)
            {
                throw new Exception(ExceptionMessage);
            }

            public void View(Attachment attachment)
            {
                throw new Exception(ExceptionMessage);
            }

            /// <summary>
            /// Print and BuildSourceUrl fail with the same message as download and view, so no
            /// operation silently succeeds before a provider is chosen.
            /// </summary>
            public void Print(Attachment attachment)
            {
                throw new Exception(ExceptionMessage);
            }

            public string BuildSourceUrl(Attachment attachment)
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

            public void StartDownload(Attachment attachment)
            {
                throw new NotImplementedException();
            }

            public void View(Attachment attachment)
            {
                throw new NotImplementedException();
            }

            public void Print(Attachment attachment)
            {
                throw new NotImplementedException();
            }

            public string BuildSourceUrl(Attachment attachment)
            {
                throw new NotImplementedException();
            }
        }

        private class EmbeddedOnlineStorageProvider : IAttachmentsStorageProvider
        {
            /// <summary>
            /// The route is used exactly as given, with no trailing slash trimmed: "api/files/"
            /// would yield "api/files//upload".
            /// </summary>
            private readonly string _baseRoute;

            public EmbeddedOnlineStorageProvider(string baseRoute)
            {
                _baseRoute = baseRoute;
            }

            public bool IsSupported => true;

            /// <summary>
            /// With base route "api/files", uploads go to "api/files/upload" and deletes to
            /// "api/files/delete".
            /// </summary>
            public string UploadFileUrl => $"{_baseRoute}/upload";
            public string DeleteFileUrl => $"{_baseRoute}/delete";

            public void StartDownload(Attachment attachment)
            {
                // Download passes false and view passes true to the URL delegate; the id uses
                // format D, the hyphenated 32-hex-digit form. Nothing opens when no delegate is
                // set.
                Application.Current.OpenUrlDelegate?.Invoke(BuildSourceUrl(attachment), false);
            }

            public void View(Attachment attachment)
            {
                // Viewing uses a separate view endpoint rather than the download link that
                // StartDownload and Print share.
                Application.Current.OpenUrlDelegate?.Invoke($"{_baseRoute}/view?id={attachment.Id:D}", true);
            }

            /// <summary>
            /// Printing uses the download link, as the custom provider does.
            /// </summary>
            public void Print(Attachment attachment)
            {
                Application.Current.Print(BuildSourceUrl(attachment));
            }

            public string BuildSourceUrl(Attachment attachment)
            {
                // For route "api/files", this gives "api/files/download?id=" followed by the
                // hyphenated id, and StartDownload and Print both use this same link.
                return $"{_baseRoute}/download?id={attachment.Id:D}";
            }
        }
    }
}
