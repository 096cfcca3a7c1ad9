/*
 * Builds attachment URLs and passes them to the application to download, view or print. Each
 * action path-encodes the file name, wraps it with the id in a new Attachment, and gives that to a
 * URL delegate from the options, or to the files/ path fallback when none is set. Upload and
 * delete URLs come from the options and fall back to about:blank.
 */
namespace Cyriren.Presentation.Elements
{
    internal class CustomAttachmentsStorageProvder : IAttachmentsStorageProvider
    {
        private readonly CustomAttachmentsEditorStorageOptions _options;

        public CustomAttachmentsStorageProvder(CustomAttachmentsEditorStorageOptions options)
        {
            _options = options;
        }        

        /// <summary>
        /// Only the two URL delegates are copied from viewer options; UploadUrl and DeleteUrl are
        /// not set here.
        /// </summary>
        public CustomAttachmentsStorageProvder(CustomAttachmentsViewerStorageOptions options)
        {
            _options = new()
            {
                BuildDownloadUrlDelegate = options.BuildDownloadUrlDelegate,
                BuildViewUrlDelegate= options.BuildViewUrlDelegate,
            };
        }

        public string UploadFileUrl => _options.UploadUrl ?? "about:blank";
        public string DeleteFileUrl => _options.DeleteUrl ?? "about:blank";

        public string BuildSourceUrl(Attachment attachment)
        {
            var id = attachment.Id;
            // The delegate receives the encoded name: "my file.pdf" becomes "my%20file.pdf" before
            // the URL is built.
            var fileName = System.Web.HttpUtility.UrlPathEncode(attachment.FileName);

            var r = _options.BuildDownloadUrlDelegate ?? DefaultBuildSourceUrl;
            return r(new(id, fileName));
        }

        private string DefaultBuildSourceUrl(Attachment attachment)
        {
            var id = attachment.Id;
            var fileName = attachment.FileName;

            return $"files/{id:N}/{fileName}";
        }

        public void StartDownload(Attachment attachment)
        {
            var id = attachment.Id;
            var fileName = System.Web.HttpUtility.UrlPathEncode(attachment.FileName);

            var getDownloadUrl = _options.BuildDownloadUrlDelegate ?? DefaultBuildSourceUrl;
            var relativeDownloadUrl = getDownloadUrl(new(id, fileName));           

            Application.Current.OpenUrl(relativeDownloadUrl, true);
        }

        public void View(Attachment attachment)
        {
            var id = attachment.Id;
            var fileName = System.Web.HttpUtility.UrlPathEncode(attachment.FileName);

            // View falls back to the default files/ path when no view delegate is set; it does not
            // use the download delegate.
            var getDownloadUrl = _options.BuildViewUrlDelegate ?? DefaultBuildSourceUrl;
            var relativeDownloadUrl = getDownloadUrl(new(id, fileName));           

            Application.Current.OpenUrl(relativeDownloadUrl, true);
        }

        public void Print (Attachment attachment)
        {
            var id = attachment.Id;
            var fileName = System.Web.HttpUtility.UrlPathEncode(attachment.FileName);

            // Print uses the same URL as download, not the view URL.
            var getDownloadUrl = _options.BuildDownloadUrlDelegate ?? DefaultBuildSourceUrl;
            var relativeDownloadUrl = getDownloadUrl(new(id, fileName));

            Application.Current.Print(relativeDownloadUrl);
        }
    }
}
