/*
 * Wraps an internal content source for video, built either from a URL string through FromUrl or
 * implicitly from a Uri.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public class VideoSource
{
    internal VideoSource(IContentSource contentSource)
    {
        Source = contentSource;
    }

    internal IContentSource Source { get; }

    public static VideoSource FromUrl(string url)
    {
        return new VideoSource(ContentSource.FromUrl(url));
    }

    public static implicit operator VideoSource(Uri uri)
    {
        return new VideoSource(new ContentSource(uri));
    }
}
