/*
 * Shows one document's pages in an items view whose data source wraps the observable Pages
 * collection, and owns the document, which it disposes when finished. Behaviour, selection mode
 * and zoom level raise change events only when the value differs. SelectedPages holds page
 * elements, not page models.
 */
using System.Collections.ObjectModel;
using Cyriren.Presentation.Services;

namespace Cyriren.Presentation.Elements;

internal class DocumentPanel : Container
{
    private DocumentPanelBehaviour _behaviour;
    private DocumetPageSelectionMode _selectionMode;
    private double _zoomLevel;

    public ItemsView PagesCollectionView { get; } = new();
    public ObservableCollection<IDocumentPage> Pages { get; } = new();
    public ObservableCollection<DocumentPageElement> SelectedPages { get; } = new();

    public Label DocumentName { get; } = new() {Text = "Документ", Style = TextStyle.Caption};

    public Button ZoomInButton { get; } = new(IconType.Plus, ButtonStyle.Grey);
    public Button ZoomToOriginalSize { get; } = new(IconType.Circle, ButtonStyle.Grey);
    public Button ZoomOutButton { get; } = new(IconType.Minus, ButtonStyle.Grey);

    public DocumentPanel(IDocument document)
    {
        Document = document;
        PagesCollectionView.Parent = this;

        var pagesDataSource = new DataSource<IDocumentPage>();
        PagesCollectionView.DataSource = pagesDataSource;
        ((DataSourceSettings<IDocumentPage>)pagesDataSource.Data).Wrap(Pages);
        // Paging is turned off for the page list, and the view's built-in selection is disabled.
        PagesCollectionView.DataSource.Data.DisablePaging();
        PagesCollectionView.DisableSelection = true;

        // The field starts at 0, so setting 1 here fires a ZoomLevel change during construction.
        ZoomLevel = 1;

        DocumentName.Parent = this;

        ZoomOutButton.Parent = this;
        ZoomInButton.Parent = this;
        ZoomToOriginalSize.Parent = this;
    }

    public DocumentPanelBehaviour Behaviour
    {
        get => _behaviour;
        set
        {
            if (_behaviour == value)
                return;

            _behaviour = value;
            FirePropertyChanged(nameof(Behaviour));
        }
    }

    public DocumetPageSelectionMode SelectionMode
    {
        get => _selectionMode;
        set
        {
            if (_selectionMode == value)
                return;

            _selectionMode = value;
            FirePropertyChanged(nameof(SelectionMode));
        }
    }

    public IDocument Document { get; }

    public double ZoomLevel
    {
        get => _zoomLevel;
        set
        {
            if (_zoomLevel == value)
                return;

            _zoomLevel = value;
            FirePropertyChanged(nameof(ZoomLevel));
        }
    }

    internal override void Finish()
    {
        // The document is disposed before base.Finish and a full collection is forced right after,
        // so Document stays referenced but disposed from here on.
        Document.Dispose();
        GC.Collect();
        base.Finish();
    }
}
