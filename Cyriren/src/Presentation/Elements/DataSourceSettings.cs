/*
 * Decides how a data source's objects are fetched and paged, and caches them so that later pages
 * or changed filters and sorts can be served from memory. Load either slices a cached list,
 * filtering and sorting it locally when every setting can work on the client, or calls LoadCore;
 * it then records whether everything has been fetched and trims the result to the requested count.
 * The generic subclass feeds LoadCore from at most one of an async loader, a wrapped observable
 * collection or a fixed list. Each change to these, to the page size or to duplicate handling
 * schedules a full reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;


[EditorBrowsable(EditorBrowsableState.Never)]
public abstract class DataSourceSettings : SourceSettings, IDataSourceSettings
{
    private int? _pageSize;
    private bool _allowDuplicates;
    private bool _allObjectsLoaded;

    /// <summary>
    /// Raw results kept for raw requests: replaced on a first page and extended on later ones.
    /// </summary>
    internal List<object> RawObjects { get; private set; } = new List<object>();

    internal abstract Task<IList> LoadCore(DataRequest request);

    internal DataSourceSettings(DataSource dataSource) : base(dataSource)
    {
        // New settings allow duplicates and page by 50.
        _allowDuplicates = true;
        _pageSize = 50;
    }

    public Nullable<int> PageSize
    {
        get => _pageSize;
        internal set
        {
            // Setting the same value does nothing; a real change raises PropertyChanged and
            // schedules a reset load.
            if (_pageSize == value)
                return;

            _pageSize = value;

            FirePropertyChanged(nameof(PageSize));
            DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
        }
    }

    public void EnablePaging(int pageSize)
    {
        PageSize = pageSize;
    }

    public void DisablePaging()
    {
        PageSize = null;
    }

    public bool AllowDuplicates
    {
        get => _allowDuplicates;
        set
        {
            if (_allowDuplicates == value)
                return;

            _allowDuplicates = value;

            FirePropertyChanged(nameof(AllowDuplicates));
            DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
        }
    }

    #region Paging

    /// <summary>
    /// Remote paging needs every present setting, this one included, to allow it; a single refusal
    /// turns it off.
    /// </summary>
    internal bool SupportRemotePaging
    {
        get
        {
            if (DataSource.Grouping != null && DataSource.Grouping.RemotePagingDisabled)
                return false;
            if (DataSource.Sorting != null && DataSource.Sorting.RemotePagingDisabled)
                return false;
            if (DataSource.Filtering != null && DataSource.Filtering.RemotePagingDisabled)
                return false;
            if (DataSource.Data.RemotePagingDisabled)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Local paging follows the same rule, using each setting's local flag.
    /// </summary>
    internal bool SupportLocalPaging
    {
        get
        {
            if (DataSource.Grouping != null && DataSource.Grouping.LocalPagingDisabled)
                return false;
            if (DataSource.Sorting != null && DataSource.Sorting.LocalPagingDisabled)
                return false;
            if (DataSource.Filtering != null && DataSource.Filtering.LocalPagingDisabled)
                return false;
            if (DataSource.Data.LocalPagingDisabled)
                return false;

            return true;
        }
    }

    /// <summary>
    /// Paging is on if either kind is; no page size turns remote paging off, but local paging may
    /// still be on.
    /// </summary>
    public bool SupportPaging => SupportRemotePaging || SupportLocalPaging;

    internal virtual bool IsObjectsEquals(object x, object y)
    {
        return Equals(x, y);
    }

    #endregion

    internal override bool RemotePagingDisabled
    {
        get
        {
            // Without a page size the whole set comes back at once, so there is nothing to page
            // remotely.
            if (PageSize == null)
                return true;
            return false;
        }
    }

    internal override bool NeedRemoteRequest(DataRequest last, DataRequest current)
    {
        // Any difference in the data settings counts as needing a fresh fetch.
        return true;
    }

    public bool AllObjectsLoaded { get; private set; }

    /// <summary>
    /// Client processing is possible only if every present setting can handle the request locally,
    /// and it is worth doing if any one of them asks for it.
    /// </summary>
    private bool CanProcessOnClient(DataRequest request)
    {
        if (DataSource.Filtering != null && !DataSource.Filtering.CanFilterOnClient(request))
            return false;
        if (DataSource.Sorting != null && !DataSource.Sorting.CanSortOnClient(request))
            return false;
        if (DataSource.Grouping != null && !DataSource.Grouping.CanGroupOnClient(request))
            return false;
        return true;
    }

    private bool ShouldProcessOnClient(DataRequest request)
    {
        if (DataSource.Filtering != null && DataSource.Filtering.ShouldFilterOnClient(request))
            return true;
        if (DataSource.Sorting != null && DataSource.Sorting.ShouldSortOnClient(request))
            return true;
        if (DataSource.Grouping != null && DataSource.Grouping.ShouldGroupOnClient(request))
            return true;
        return false;
    }

    internal async Task<IList> Load(DataRequest request, bool reset)
    {
        var initialObjects = RawObjects;

        // A non-raw first page that can't be filtered, sorted and grouped locally has to go to the
        // loader.
        if (!request.Raw && !CanProcessOnClient(request) && request.StartIndex == 0)
            reset = true;

        // With everything cached, the raw list is filtered and sorted here instead of being
        // fetched again; a null filter result keeps the unfiltered list.
        if (!reset && _allObjectsLoaded && !request.Raw && CanProcessOnClient(request))
        {
            var objects = (IEnumerable<object>)initialObjects;
            if (DataSource.Filtering != null)
                objects = await DataSource.Filtering.Filter(objects) ?? objects;
            if (DataSource.Sorting != null)
                objects = DataSource.Sorting.Sort(objects);
            initialObjects = objects.ToList();
        }
        if (!reset && _allObjectsLoaded)
        {
            return initialObjects
                .Skip(request.StartIndex)
                .Take(request.RequestedCount)
                .ToList();
        }
        var result = await LoadCore(request);

        // Both flags are cleared before they are set again from this result.
        _allObjectsLoaded = false;
        AllObjectsLoaded = false;

        if (request.StartIndex == 0)
        {
            if (request.Raw)
            {
                RawObjects = result.Cast<object>().ToList();
                FirePropertyChanged(nameof(RawObjects));
            }

            // Everything counts as fetched when remote paging is off, the page came back short, or
            // a raw load returned more than it asked for. The public flag is set only for a short
            // result without remote paging, so 30 of 50 with remote paging on sets only the
            // internal flag.
            if (!SupportRemotePaging
                || result.Count < request.RequestedCount
                || (request.Raw && result.Count > request.RequestedCount))
            {
                _allObjectsLoaded = true;

                if (!SupportRemotePaging && result.Count < request.RequestedCount)
                    AllObjectsLoaded = true;
            }
            // When all objects are present and a setting prefers client work, the result is
            // filtered and sorted locally.
            if (_allObjectsLoaded && !request.Raw && ShouldProcessOnClient(request))
            {
                IEnumerable<object>? objects = result as IEnumerable<object>;
                if (DataSource.Filtering != null)
                    objects = await DataSource.Filtering.Filter(objects);
                if (DataSource.Sorting != null)
                    objects = DataSource.Sorting.Sort(objects);

                result = objects!.ToList();
            }

            // A longer result is cut to the requested count.
            if (result.Count > request.RequestedCount)
                return new List<object>(result.Cast<object>().Take(request.RequestedCount));
            return result;
        }
        // On a later page a short result marks the end, e.g. 20 returned when 50 were requested.
        if (result.Count < request.RequestedCount)
        {
            _allObjectsLoaded = true;
            AllObjectsLoaded = true;
        }
        if (request.Raw)
        {
            RawObjects.AddRange(result.Cast<object>());
            FirePropertyChanged(nameof(RawObjects));
        }
        if (result.Count > request.RequestedCount)
            return new List<object>(result.Cast<object>().Take(request.RequestedCount));
        return result;
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public class DataSourceSettings<MODEL> : DataSourceSettings
{
    Func<DataRequest, Task<List<MODEL>>>? _loadAsyncDelegate;
    public Func<DataRequest, Task<List<MODEL>>>? LoadAsyncDelegate
    {
        get => _loadAsyncDelegate;
        set
        {
            if (_loadAsyncDelegate == value)
                return;
            // Setting a loader drops any wrapped collection or fixed list, because Wrap(null)
            // clears the sync delegate, so only one source feeds LoadCore.
            if (value != null)
                Wrap(null);

            _loadAsyncDelegate = value;
            FirePropertyChanged(nameof(LoadAsyncDelegate));
            DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
        }
    }

    Func<List<MODEL>>? _syncLoadDelegate;
    private Func<List<MODEL>>? SyncLoadDelegate
    {
        get => _syncLoadDelegate;
        set
        {
            if (_syncLoadDelegate == value)
                return;
            // A sync source clears the async loader, keeping the two apart.
            if (value != null)
                LoadAsyncDelegate = null;

            _syncLoadDelegate = value;
            DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
        }
    }

    internal DataSourceSettings(DataSource<MODEL> dataSource)
        : base(dataSource)
    {
    }

    ObservableCollection<MODEL>? _wrappedCollection;
    public void Wrap(ObservableCollection<MODEL>? items)
    {
        // The previous collection's handler is detached through the same event it was attached to.
        if (_wrappedCollection != null)
        {
            if (_wrappedCollection is BatchObservableCollection<MODEL> batchObjects)
                batchObjects.BatchCollectionChanged -= OnWrappedBatchCollectionChanged;
            else
                _wrappedCollection.CollectionChanged -= OnWrappedCollectionChanged;
        }

        _wrappedCollection = items;
        // Passing null just detaches and clears the sync source.
        if (_wrappedCollection == null)
        {
            SyncLoadDelegate = null;
            return;
        }

        if (_wrappedCollection is BatchObservableCollection<MODEL> batchObservableCollection)
            batchObservableCollection.BatchCollectionChanged += OnWrappedBatchCollectionChanged;
        else
            _wrappedCollection.CollectionChanged += OnWrappedCollectionChanged;
        // The delegate copies the collection at load time, so each reload sees its current
        // contents.
        SyncLoadDelegate = () => items!.ToList();

        // SchedulePopulate does nothing before the data source has started, so an unstarted source
        // is populated directly; that call is not awaited.
        if (DataSource.IsStarted)
            DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
        else
            DataSource.Populate(DataSourcePopulateMode.Reset);
    }

    private void OnWrappedBatchCollectionChanged(object? sender, BatchNotifyCollectionChangedEventArgs args)
    {
        DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
    }

    private void OnWrappedCollectionChanged(object? sender, NotifyCollectionChangedEventArgs args)
    {
        // Removed items leave the data source's lists at once, before the rescheduled reload
        // brings in the rest.
        if (args.OldItems != null)
        {
            foreach (object item in args.OldItems)
                DataSource.RemoveModel(item);
        }
        DataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
    }

    public void Fill(IEnumerable<MODEL> items)
    {
        // Any wrapped collection is detached and replaced by a copy taken now, so later changes to
        // the passed sequence are not seen; null clears the data.
        Wrap(null);
        if (items == null)
        {
            SyncLoadDelegate = null;
            return;
        }

        var result = items.ToList();
        SyncLoadDelegate = () => result;
    }

    public void Fill(params MODEL[] items)
    {
        Fill((IEnumerable<MODEL>)items);
    }

    internal override bool RemotePagingDisabled
    {
        get
        {
            // Without an async loader all data is already in memory, so remote paging is off
            // whatever the page size is.
            if (LoadAsyncDelegate == null)
                return true;
            return base.RemotePagingDisabled;
        }
    }

    internal sealed override async Task<IList> LoadCore(DataRequest request)
    {
        // The async loader takes precedence when set; a null list from either delegate, or no
        // delegate at all, gives an empty result.
        if (LoadAsyncDelegate != null)
            return await LoadAsyncDelegate(request) ?? new List<MODEL>();
        if (SyncLoadDelegate != null)
            return SyncLoadDelegate() ?? new List<MODEL>();

        return new List<MODEL>();
    }
}
