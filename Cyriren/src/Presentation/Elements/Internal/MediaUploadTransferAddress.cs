namespace Cyriren.Presentation.Elements.Internal
{
    /// <summary>
    /// The address a media element's files are uploaded to.
    /// </summary>
    internal sealed class MediaUploadTransferAddress
    {
        public MediaUploadTransferAddress(string uploadUrl)
        {
            UploadUrl = uploadUrl;
        }

        public string UploadUrl { get; }
    }
}
