namespace Cyriren.Presentation.Elements;

/// <summary>
/// An image loaded by Image.LoadImageDelegate: the stream of the image and its type.
/// </summary>
public sealed class ImageData
{
    public ImageData(Stream stream, ImageType imageType)
    {
        Stream = stream;
        ImageType = imageType;
    }

    public Stream Stream { get; }

    public ImageType ImageType { get; }
}
