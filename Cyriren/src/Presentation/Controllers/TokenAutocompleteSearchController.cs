/*
 * Passes text edits and explicit search requests from a SearchTokenAutocomplete to
 * DataSource.ScheduleSearch, and mirrors the data source's loading flag into Busy. Both paths go
 * through DoSearch, which filters by pattern length.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;

/// <summary>
/// A <see cref="SearchTokenAutocomplete"/> element controller.
/// </summary>
[Controller<SearchTokenAutocomplete>]
internal sealed class TokenAutocompleteSearchController : Controller<SearchTokenAutocomplete>
{
    /// <inheritdoc />
    protected override void Start()
    {
        Element.SearchDelegate = () =>
        {
            DoSearch(false);
        };

        Track(() => Element.Text, () =>
        {
            DoSearch(true);
        });

        Track(() => Element.DataSource.IsLoading, UpdateBusyState);

        // Sets Busy from the current loading state before any change is tracked.
        UpdateBusyState();
    }

    private void UpdateBusyState()
    {
        if (Element.DataSource.IsLoading)
        {
            Element.Busy = true;
        }
        else
        {
            Element.Busy = false;
        }
    }
    private void DoSearch(bool withDelay)
    {
        string text = Element.Text ?? string.Empty;

        // Empty text always searches. Other text needs at least MinPatternLength characters: with
        // a minimum of 3, "ab" is skipped and "abc" is searched.
        if (text == string.Empty || text.Length >= Element.MinPatternLength)
        {
            Search();
        }
    }

    private void Search()
    {
        Element.DataSource.ScheduleSearch(Element.Text);
    }
}
