/*
 * Holds a nullable Uri, starting from the one given at construction, and raises a change notice
 * when it is replaced.
 */
namespace Cyriren.Presentation.Elements;

public sealed class UriString : BaseNotifyPropertyChanged
{
    private Uri? _uri;

    internal UriString(Uri? baseUri)
    {
        _uri = baseUri;
    }

    public Uri? Uri
    {
        get => _uri;
        set => SetProperty(ref _uri, value);
    }
}
