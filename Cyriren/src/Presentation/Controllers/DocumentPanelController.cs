/*
 * Fills a document panel with its document's pages, rebuilding the list whenever the document or
 * its page collection changes, and applies a clamped zoom level to every page item's image.
 * RefreshItems merges bursts of notifications into one rebuild. If a change arrives during a
 * rebuild, it refills the list again once the current pass ends. Finish disposes the document.
 */
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Services;

namespace Cyriren.Presentation.Controllers;

internal class DocumentPanelController : Controller<DocumentPanel>
{
    /// <summary>
    /// _scheduled merges calls that arrive before the short delay ends, _refreshing marks a rebuild
    /// in progress, and _refreshRequested asks that rebuild to loop once more.
    /// </summary>
    private bool _scheduled;
    private bool _refreshRequested;
    private bool _refreshing;

    protected override void Start()
    {
        _ = Element.FindParent<DocumentProcessorPage>();


        // Each IDocumentPage item is built as a DocumentProcessorPageItem; the zoom code below
        // looks for items of that type.
        Element.PagesCollectionView.RegisterItemBuilder((IDocumentPage x) => new DocumentProcessorPageItem(x));

        Track(() => Element.Document, RefreshItems);
        Track(Element.Document.Pages, RefreshItems);
        Track(() => Element.ZoomLevel, UpdateZoom);
        Track(Element.PagesCollectionView.Items, OnItemsChanged);

        RefreshItems();
        UpdateZoom();
    }

    protected override void Finish()
    {
        Element.Document.Dispose();

        base.Finish();
    }

    /// <summary>
    /// True until the first pass reads it, so only the first fill is slowed.
    /// </summary>
    private bool _initial = true;

    private async void RefreshItems()
    {
        if (_scheduled)
        {
            return;
        }

        _scheduled = true;
        // The brief delay lets several notifications, such as a document swap followed by page
        // changes, collapse into one rebuild.
        await Task.Delay(1);
        _scheduled = false;
        var initial = _initial;

        _initial = false;

        if (_refreshing)
        {
            _refreshRequested = true;
            return;
        }

        _refreshing = true;

        try
        {
            while (true)
            {
                Element.Pages.Clear();

                // A snapshot is iterated, so changes during the awaited pauses only set
                // _refreshRequested through a later call.
                var pages = Element.Document.Pages.ToArray();

                for (int i = 0; i < pages.Length; i++)
                {
                    Element.Pages.Add(pages[i]);

                    // On the first fill, from the twelfth page (i = 11) on, each added page is
                    // followed by a 50 ms pause.
                    if (initial && (i > 10))
                    {
                        await Task.Delay(50);
                        // Stops if the controller finished during the pause; the finally block
                        // still resets both flags.
                        if (!this.IsStarted)
                        {
                            return;
                        }
                    }
                }

                // A rebuild was requested mid-pass, so the list is cleared and refilled from a
                // fresh snapshot.
                if (!_refreshRequested)
                {
                    break;
                }

                _refreshRequested = false;
            }
        }
        finally
        {
            _refreshing = false;
            _refreshRequested = false;
        }
    }

    private void UpdateZoom()
    {
        // Clamps the zoom to the range 0.1 to 2; for example, 2.25 from the zoom-in button becomes
        // 2.
        if (Element.ZoomLevel < 0.1)
        {
            Element.ZoomLevel = 0.1;
        }

        if (Element.ZoomLevel > 2)
        {
            Element.ZoomLevel = 2;
        }

        foreach (var item in Element.PagesCollectionView.Items.OfType<DocumentProcessorPageItem>())
        {
            item.Content.Image.Scale = Element.ZoomLevel;
        }
    }

    private void OnItemsChanged()
    {
        // Newly built items get the current zoom, since UpdateZoom reaches only the items present
        // when it ran.
        foreach (var item in Element.PagesCollectionView.Items.OfType<DocumentProcessorPageItem>())
        {
            item.Content.Image.Scale = Element.ZoomLevel;
        }
    }
}
