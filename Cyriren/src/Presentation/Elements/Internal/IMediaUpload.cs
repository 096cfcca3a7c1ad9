/*
 * Internal contract for anything exposing where media uploads go.
 */
namespace Cyriren.Presentation.Elements.Internal
{
    internal interface IMediaUpload
    {
        /// <summary>
        /// Getter only, so callers cannot replace the address.
        /// </summary>
        MediaUploadTransferAddress UploadAddress { get; }
    }
}
