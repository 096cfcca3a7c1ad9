/*
 * Holds the bindable state of an avatar control: shape, size, hint, image, color and text, each
 * set through SetProperty so bindings are notified. Through the explicit ISource members, code
 * holding only the interface can set the otherwise read-only Loading flag and assign raw content,
 * which is wrapped in a new ImageSource.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

public class Avatar : Control, IHint, ISource
{
    private AvatarShape _shape;
    private AvatarSize _size;
    private string _hint;
    private bool _loading;
    private ImageSource _source;
    private Color _color;
    private string _text;

    public Avatar()
    {
        _shape = AvatarShape.RoundedCorners;
        _size = AvatarSize.Small;
    }

    public AvatarShape Shape
    {
        get { return _shape; }
        set { SetProperty(ref _shape, value); }
    }

    public AvatarSize Size
    {
        get { return _size; }
        set { SetProperty(ref _size, value); }
    }

    public string Hint
    {
        get { return _hint; }
        set { SetProperty(ref _hint, value); }
    }

    public bool Loading
    {
        get { return _loading; }
        private set { SetProperty(ref _loading, value); }
    }

    public ImageSource ImageSource
    {
        get { return _source; }
        set
        {
            if (SetProperty(ref _source, value))
            {
                // Raised in addition to the ImageSource notification so that observers of the
                // ISource view, whose member is named Source, also refresh. It is sent only when
                // SetProperty reports a change.
                FirePropertyChanged("Source");
            }
        }
    }

    bool ISource.Loading { get=>Loading; set => Loading=value; }

    IContentSource ISource.Source { get=>ImageSource?.Source ; set=>ImageSource=new ImageSource(value); }

    public Color Color 
    { 
        get { return _color;}
        set { SetProperty(ref _color, value); }
    }
    public string Text 
    { 
        get { return _text;}
        set { SetProperty(ref _text, value); }
    }
}
