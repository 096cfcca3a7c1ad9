using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Content given by a URL, by loaded data, or by a delegate that loads the data.
/// </summary>
public sealed class ContentSource : IContentSource
{
    internal ContentSource(Uri url)
    {
        Url = url;
    }

    internal ContentSource(ContentData data)
    {
        Data = data;
    }

    internal ContentSource(Func<CancellationToken, Task<ContentData>> loadContentDelegate)
    {
        LoadContentDelegate = loadContentDelegate;
    }

    public Uri Url { get; }

    internal Func<CancellationToken, Task<ContentData>> LoadContentDelegate { get; }

    internal ContentData Data { get; }

    Func<CancellationToken, Task<ContentData>> IContentSource.LoadContentDelegate => LoadContentDelegate;

    ContentData IContentSource.Data => Data;

    /// <summary>
    /// A relative URL is kept relative and resolved against the host address when shown.
    /// </summary>
    public static ContentSource FromUrl(string url)
    {
        return new ContentSource(new Uri(url, UriKind.RelativeOrAbsolute));
    }
}
