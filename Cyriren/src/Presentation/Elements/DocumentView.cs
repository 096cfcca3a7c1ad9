namespace Cyriren.Presentation.Elements;

/// <summary>
/// Shows a PDF document given by its source; with no source the viewer is empty.
/// </summary>
public class DocumentView : Control
{
    private ImageSource? _documentSource;

    public DocumentView()
    {
    }

    public ImageSource? DocumentSource
    {
        get => _documentSource;
        set => SetProperty(ref _documentSource, value);
    }
}
