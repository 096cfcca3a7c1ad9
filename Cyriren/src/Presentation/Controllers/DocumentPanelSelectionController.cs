/*
 * Keeps the panel's SelectedPages list in step with the Selected flag of each page element in the
 * collection view, and enforces the panel's SelectionMode. UpdateSelectedPages rebuilds the list
 * from scratch, clears flags the mode does not allow, and subscribes to every page's
 * PropertyChanged. OnItemSelectionStateChanged then handles single toggles one at a time. Item
 * collection changes are batched onto the main thread through a flag, and Finish detaches every
 * page handler.
 */
using Cyriren.Presentation.Elements;
using System.ComponentModel;
using System.Collections.Generic;

namespace Cyriren.Presentation.Controllers;

internal class DocumentPanelSelectionController : Controller<DocumentPanel>
{
    private bool _scheduled;
    /// <summary>
    /// The pages currently subscribed to, kept so their handlers can be detached before
    /// resubscribing and at finish.
    /// </summary>
    private List<DocumentPageElement> _pages = new List<DocumentPageElement>();

    protected override void Start()
    {
        Track(Element.PagesCollectionView.Items, ScheduleUpdateSelectedPages);
        Track(() => Element.SelectionMode, UpdateSelectedPages);

        UpdateSelectedPages();
    }

    protected override void Finish()
    {
        foreach (var page in _pages)
        {
            page.PropertyChanged -= OnItemSelectionStateChanged;
        }


        base.Finish();
    }

    private void ScheduleUpdateSelectedPages()
    {
        if (_scheduled)
        {
            return;
        }

        _scheduled = true;

        Dispatcher.RunOnMainThread(() =>
        {
            _scheduled = false;
            UpdateSelectedPages();
        });
    }

    private void UpdateSelectedPages()
    {
        Element.SelectedPages.Clear();

        // Handlers are detached before flags are changed below, so clearing Selected here does not
        // re-enter OnItemSelectionStateChanged.
        foreach (var page in _pages)
        {
            page.PropertyChanged -= OnItemSelectionStateChanged;
        }

        _pages.Clear();
        _pages.AddRange(Element.PagesCollectionView.Items.OfType<DocumentProcessorPageItem>().Select(x => x.Content));

        DocumentPageElement first = null;

        foreach (DocumentProcessorPageItem item in Element.PagesCollectionView.Items)
        {
            // Disabled mode clears every flag and leaves SelectedPages empty.
            if (Element.SelectionMode == DocumetPageSelectionMode.Disabled)
            {
                item.Content.Selected = false;
                continue;
            }

            // In OneItem mode the first selected item in display order wins. For example, if pages
            // 2 and 5 are both selected, page 2 stays and page 5 is deselected.
            if (item.Content.Selected)
            {
                if (first == null)
                {
                    first = item.Content;
                    Element.SelectedPages.Add(item.Content);
                }
                else
                if (Element.SelectionMode == DocumetPageSelectionMode.OneItem)
                {
                    item.Content.Selected = false;
                }
                else
                {
                    Element.SelectedPages.Add(item.Content);
                }
            }
        }

        // Subscribing happens last, after every flag has been settled.
        foreach (var page in _pages)
        {
            page.PropertyChanged += OnItemSelectionStateChanged;
        }
    }

    private void OnItemSelectionStateChanged(object? sender, PropertyChangedEventArgs e)
    {
        var page = sender as DocumentPageElement;

        // Events for any property other than Selected are ignored.
        if (e.PropertyName != nameof(page.Selected))
        {
            return;
        }

        if (!page.Selected)
        {
            Element.SelectedPages.Remove(page);
        }
        else
        if (Element.SelectionMode == DocumetPageSelectionMode.Disabled)
        {
            // The handler is detached around the reset so that setting Selected back to false does
            // not re-enter this method.
            page.PropertyChanged -= OnItemSelectionStateChanged;
            page.Selected = false;
            page.PropertyChanged += OnItemSelectionStateChanged;
        }
        else
        if (Element.SelectionMode == DocumetPageSelectionMode.OneItem && Element.SelectedPages.Count == 1)
        {
            // The previous selection is switched off first. If that raises PropertyChanged, this
            // handler runs again and removes the old page before the new one is added.
            Element.SelectedPages[0].Selected = false;
            Element.SelectedPages.Add(page);
        }
        else
        {
            // Many-items mode, or the first selection in OneItem mode, appends the page.
            Element.SelectedPages.Add(page);
        }
    }
}
