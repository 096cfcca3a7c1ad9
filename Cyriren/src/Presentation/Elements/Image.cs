using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

/// <summary>
/// Shows an image from an image source, or from the data loaded by LoadImageDelegate; a hit runs
/// ActionDelegate.
/// </summary>
public class Image : Interactive, IHidden, ISource
{
    private ImageSource _imageSource;
    private bool _loading;
    private double _scale = 1;
    private Action _actionDelegate;
    private Func<Task<ImageData>> _loadImageDelegate;
    private string _base64;
    private ImageType _imageType;

    public Image()
    {
    }

    public new bool Hidden
    {
        get => base.Hidden;
        set => base.Hidden = value;
    }

    public ImageSource ImageSource
    {
        get => _imageSource;
        set
        {
            // The "Source" notification keeps bindings to ISource.Source in step.
            if (SetProperty(ref _imageSource, value))
            {
                FirePropertyChanged("Source");
            }
        }
    }

    internal bool Loading
    {
        get => _loading;
        private set => SetProperty(ref _loading, value);
    }

    bool ISource.Loading { get => Loading; set => Loading = value; }

    IContentSource ISource.Source { get => ImageSource?.Source; set => ImageSource = new ImageSource(value); }

    public double Scale
    {
        get => _scale;
        set => SetProperty(ref _scale, value);
    }

    public Action ActionDelegate
    {
        get => _actionDelegate;
        set => SetProperty(ref _actionDelegate, value);
    }

    /// <summary>
    /// Loads the image; the controller reads the stream into Base64 and sets ImageType.
    /// </summary>
    public Func<Task<ImageData>> LoadImageDelegate
    {
        get => _loadImageDelegate;
        set => SetProperty(ref _loadImageDelegate, value);
    }

    internal string Base64
    {
        get => _base64;
        set => SetProperty(ref _base64, value);
    }

    internal ImageType ImageType
    {
        get => _imageType;
        set => SetProperty(ref _imageType, value);
    }
}
