/*
 * Holds a search pattern, a filter model and optional local match delegates, and decides whether
 * filtering runs on the client or needs a new request to the source. Each setter ignores an
 * unchanged value, and otherwise stores it, raises a property change and schedules a reset
 * populate. The paging flags and the checks below all turn on whether an active criterion has a
 * local delegate.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements;

/// <exclude />
[EditorBrowsable(EditorBrowsableState.Never)]
public class FilteringSourceSettings : SourceSettings, IFilterSettings
{
    private string _searchPattern;
    private object _filterModel;
    private Func<object, object, bool> _matchFilterDelegate;
    private Func<string, object, bool> _matchSearchPatternDelegate;

    internal FilteringSourceSettings(DataSource dataSource)
        : base(dataSource)
    {
    }

    /// <summary>
    /// Sets a specific search pattern that will be passed to the data source
    /// </summary>
    public string SearchPattern
    {
        get => _searchPattern;
        set
        {
            // Blank and whitespace-only patterns become null, so switching from "" to "  " or to
            // null counts as no change and triggers no repopulate.
            value = string.IsNullOrWhiteSpace(value) ? null : value;
            if (_searchPattern == value) return;

            _searchPattern = value;
            FirePropertyChanged(nameof(SearchPattern));
            DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
        }
    }

    internal object FilterModel
    {
        get => _filterModel;
        set
        {
            // Object.Equals handles null, so two equal filter models count as no change.
            if (Equals(_filterModel, value)) return;

            _filterModel = value;
            FirePropertyChanged(nameof(FilterModel));
            DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
        }
    }
    object IFilterSettings.FilterModel
    {
        set => FilterModel = value;
        get => FilterModel;
    }

    internal Func<object, object, bool> MatchFilterDelegate
    {
        get => _matchFilterDelegate;
        set
        {
            if (_matchFilterDelegate == value) return;
            
            _matchFilterDelegate = value;
            FirePropertyChanged(nameof(MatchFilterDelegate));
            DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
        }
    }

    internal Func<string, object, bool> MatchSearchPatternDelegate
    {
        get => _matchSearchPatternDelegate;
        set
        {
            if (_matchSearchPatternDelegate == value) return;
            
            _matchSearchPatternDelegate = value;
            FirePropertyChanged(nameof(MatchSearchPatternDelegate));
            DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
        }
    }

    /// <summary>
    /// True when an active criterion has a local delegate: those items are filtered on the client,
    /// so paging on the remote side is disabled.
    /// </summary>
    internal override bool RemotePagingDisabled =>
        MatchSearchPatternDelegate != null && string.IsNullOrEmpty(SearchPattern) == false
        || MatchFilterDelegate != null && FilterModel != null;

    /// <summary>
    /// The mirror case: an active criterion without a local delegate must be applied by the source,
    /// so local paging is disabled.
    /// </summary>
    internal override bool LocalPagingDisabled =>
        MatchSearchPatternDelegate is null && string.IsNullOrEmpty(SearchPattern) == false
        || MatchFilterDelegate is null && FilterModel != null;

    /// <summary>
    /// Example: the pattern changes from "a" to "ab"; with a search delegate set this returns false
    /// and the loaded items are re-filtered locally.
    /// </summary>
    internal override bool NeedRemoteRequest(DataRequest last, DataRequest current)
    {
        if (last.SearchPattern != current.SearchPattern && MatchSearchPatternDelegate == null) return true;

        if (last.FilterModel != current.FilterModel && MatchFilterDelegate == null) return true;

        return false;
    }

    internal bool CanFilterOnClient(DataRequest request)
    {
        if (request.SearchPattern.IsNullOrEmpty() == false && MatchSearchPatternDelegate is null) return false;

        if (request.FilterModel != null && MatchFilterDelegate is null) return false;

        return true;
    }

    /// <summary>
    /// One matched criterion is enough here: with a search delegate set but an active filter model
    /// lacking its delegate, this is true while CanFilterOnClient is false.
    /// </summary>
    internal bool ShouldFilterOnClient(DataRequest request)
    {
        if (request.SearchPattern.IsNullOrEmpty() == false && MatchSearchPatternDelegate is not null) return true;

        if (request.FilterModel != null && MatchFilterDelegate is not null) return true;

        return false;
    }

    internal Task<IEnumerable<object>> Filter(IEnumerable<object> objects)
    {
        var supportSearch = SearchPattern != null && MatchSearchPatternDelegate is not null;
        var supportFilter = FilterModel != null && MatchFilterDelegate is not null;

        // The settings are copied into locals before the task starts, so the background pass sees
        // one consistent set even if a setter runs meanwhile.
        var matchSearchPatternDelegate = MatchSearchPatternDelegate;
        var searchPattern = SearchPattern;

        var filterModel = FilterModel;
        var matchFilterDelegate = MatchFilterDelegate;

        return Task<IEnumerable<object>>.Factory.StartNew(() =>
        {
            var result = new List<object>();

            foreach (var item in objects)
            {
                var add = true;

                // The filter delegate is not called for items the search already rejected, and
                // kept items keep their input order.
                if (supportSearch && matchSearchPatternDelegate(searchPattern, item) == false) add = false;

                if (add && supportFilter && matchFilterDelegate(filterModel, item) == false) add = false;

                if (add) result.Add(item);
            }

            return result;
        });
    }
}
