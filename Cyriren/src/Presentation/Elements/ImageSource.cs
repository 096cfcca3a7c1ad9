using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Source of an image: a file path, a stream, or content given directly. Source is the content
/// the image is shown from.
/// </summary>
public class ImageSource : BaseNotifyPropertyChanged
{
    private IContentSource _source;
    private bool _loading;

    protected ImageSource()
    {
    }

    internal ImageSource(IContentSource source)
    {
        _source = source;
    }

    internal IContentSource Source => _source;

    /// <summary>
    /// Cancels the loads of this source; a new token is made when a cancelled load completes.
    /// </summary>
    protected CancellationTokenSource CancellationTokenSource { get; private set; } = new();

    public static ImageSource FromFile(string file)
    {
        return new FileImageSource { Path = file };
    }

    public static ImageSource FromStream(Func<Stream> stream)
    {
        return new StreamImageSource { Stream = _ => Task.FromResult(stream()) };
    }

    /// <summary>
    /// Rebuilds Source after the file path or the stream of a derived source has changed.
    /// </summary>
    protected void OnSourceChanged()
    {
        _source = this switch
        {
            FileImageSource file => file.Path == null ? null : ContentSource.FromUrl(file.Path),
            StreamImageSource stream => stream.Stream == null ? null : new ContentSource(ct => LoadStreamAsync(stream, ct)),
            _ => _source
        };
        FirePropertyChanged(nameof(Source));
    }

    private static async Task<ContentData> LoadStreamAsync(StreamImageSource source, CancellationToken cancellation)
    {
        using var stream = await source.GetStreamAsync(cancellation);
        if (stream == null)
            return null;

        using var memory = new MemoryStream();
        await stream.CopyToAsync(memory, cancellation);
        return new ContentData(ContentType.Unknown, Convert.ToBase64String(memory.ToArray()));
    }

    protected void OnLoadingStarted()
    {
        _loading = true;
    }

    /// <summary>
    /// After a cancelled load the next load gets a fresh token.
    /// </summary>
    protected void OnLoadingCompleted(bool cancelled)
    {
        _loading = false;
        if (cancelled)
        {
            CancellationTokenSource = new CancellationTokenSource();
        }
    }

    /// <summary>
    /// Cancels the running load; returns false when nothing was loading.
    /// </summary>
    public virtual Task<bool> Cancel()
    {
        if (!_loading)
            return Task.FromResult(false);

        CancellationTokenSource.Cancel();
        return Task.FromResult(true);
    }
}
