namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Describes <see cref="ViewStateEventType.PhotoUploaded"/> event data.
/// </summary>
internal class PhotoCameraPhotoUploadedEventData : SessionEventData
{
    /// <summary>
    /// Gets photo width, in pixels.
    /// </summary>
    public int Width { get; init; }

    /// <summary>
    /// Gets photo height, in pixels.
    /// </summary>
    public int Height { get; init; }

    /// <summary>
    /// Gets blob size.
    /// </summary>
    public int Size { get; init; }

    /// <summary>
    /// Gets photo MIME type.
    /// </summary>
    public required string MimeType { get; init; }
    
    /// <summary>
    /// Gets uploaded file identifier.
    /// </summary>
    public required string FileId { get; init; }
}
