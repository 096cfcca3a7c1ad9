using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Shows the client's camera and takes photos, which the client uploads to UploadAddress. Capture
/// goes out through the delegate that the commands controller sets while the camera is bound to a
/// view; unbound, the call does nothing.
/// </summary>
public class PhotoCamera : Control, ICaption, IMediaUpload
{
    private string? _caption;
    private MediaUploadTransferAddress? _uploadAddress;

    public PhotoCamera(string? caption)
    {
        _caption = caption;
    }

    public PhotoCamera() : this(null)
    {
    }

    public string? Caption
    {
        get => _caption;
        set => SetProperty(ref _caption, value);
    }

    /// <summary>
    /// Null until a storage is chosen.
    /// </summary>
    internal MediaUploadTransferAddress? UploadAddress
    {
        get => _uploadAddress;
        private set => SetProperty(ref _uploadAddress, value);
    }

    MediaUploadTransferAddress IMediaUpload.UploadAddress => UploadAddress;

    /// <summary>
    /// Photos go to "{route}/upload", as attachments do with online storage.
    /// </summary>
    public void UseOnlineStorage(string route)
    {
        UploadAddress = new MediaUploadTransferAddress($"{route}/upload");
    }

    internal Action? CapturePhotoDelegate { get; set; }

    public void CapturePhoto() => CapturePhotoDelegate?.Invoke();

    /// <summary>
    /// Raised when the client has uploaded a taken photo; the argument is its file id in the storage.
    /// </summary>
    public event EventHandler<Guid>? PhotoUploaded;

    internal void FirePhotoUploaded(Guid fileId) => PhotoUploaded?.Invoke(this, fileId);
}
