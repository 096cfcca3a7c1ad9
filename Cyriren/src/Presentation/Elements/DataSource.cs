/*
 * Loads model objects through its data settings into two observable lists, one holding objects as
 * loaded and one holding them after grouping, and keeps both in step when single models are added,
 * removed or inserted. A load builds a request from the filter, search pattern, sort levels and
 * page position. It compares that request with the previous one to choose between skipping,
 * appending and a full reset, then hands it to the data settings. Results are deduplicated against
 * the objects already shown, grouped, and written to both lists on the main thread, replacing them
 * for a first page and appending otherwise. SchedulePopulate folds bursts of calls into a load
 * after a yield, and only does anything after Start has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Cyriren.Presentation.Elements;

internal abstract class DataSource : BaseNotifyPropertyChanged, IDataSource
{
    /// <summary>
    /// Shared empty list used when there are no sorting settings, so every request still gets a
    /// non-null read-only sort list.
    /// </summary>
    static readonly ObservableCollection<SortLevel> _emptySortLevelsList = new ObservableCollection<SortLevel>();
    readonly BatchObservableCollection<object> _ungroupedModelObjects = new BatchObservableCollection<object>();
    readonly BatchObservableCollection<object> _groupedModelObjects = new BatchObservableCollection<object>();
    /// <summary>
    /// Objects already shown, used when duplicates are not allowed so that later pages skip them;
    /// replaced wholesale after each load and kept in step by the single-model edit methods.
    /// </summary>
    HashSet<object> _uniqueObjects = new HashSet<object>();

    /// <summary>
    /// Non-null exactly while a load runs; IsLoading reads it.
    /// </summary>
    CancellationTokenSource? _cancellationTokenSource;
    TaskCompletionSource<bool>? _cancelCompletionSource;
    DataRequest? _lastRequest;
    DataSourcePopulateMode? _currentPopulateMode;
    bool _started;
    /// <summary>
    /// Mode of a SchedulePopulate call waiting on its yield; a later call whose mode compares lower
    /// replaces it, and one comparing equal or higher is dropped.
    /// </summary>
    DataSourcePopulateMode? _scheduledRefreshMode;
    /// <summary>
    /// Counts scheduled loads so that only the newest one clears the current mode when it ends.
    /// </summary>
    int _populateIndex;

    public DataSource()
    {
        GroupedModelObjects = new BatchReadOnlyObservableCollection<object>(_groupedModelObjects);
        UngroupedModelObjects = new BatchReadOnlyObservableCollection<object>(_ungroupedModelObjects);
    }

    internal virtual bool PopulateOnStart => true;

    #region Raw data sources

    public DataSourceSettings Data { get; set; }
    IDataSourceSettings IDataSource.Data => Data;

    public GroupingSourceSettings Grouping { get; set; }
    IGroupingSourceSettings IDataSource.Grouping => Grouping;

    public FilteringSourceSettings Filtering { get; set; }
    IFilterSettings IDataSource.Filtering => Filtering;

    internal SortingSourceSettings Sorting { get; set; }

    #endregion

    public ReadOnlyObservableCollection<object> GroupedModelObjects { get; }

    IReadOnlyList<object> IDataSource.Objects => GroupedModelObjects;

    internal ReadOnlyObservableCollection<object> UngroupedModelObjects { get; }

    public bool IsLoading => _cancellationTokenSource != null;

    /// <summary>
    /// A load counts as a refresh when it starts at index zero, because the lists will then be
    /// cleared rather than extended.
    /// </summary>
    public bool IsRefreshing => IsLoading && _lastRequest!.StartIndex == 0;

    bool _isFailed;
    /// <summary>
    /// The last load threw; the next load clears it.
    /// </summary>
    public bool IsFailed
    {
        get => _isFailed;
        private set => SetProperty(ref _isFailed, value);
    }

    internal CancellationTokenSource? CancellationTokenSource
    {
        get => _cancellationTokenSource;
        private set
        {
            var currentCancellationTokenSource = _cancellationTokenSource;
            if (_cancellationTokenSource == value)
                return;

            // Replacing the source cancels the load that owned the old one, so starting a new load
            // or clearing the source stops the previous load.
            _cancellationTokenSource?.Cancel();
            _cancellationTokenSource = value;

            // IsLoading only changes between null and non-null; swapping one live source for
            // another raises nothing.
            if (_cancellationTokenSource == null || currentCancellationTokenSource == null)
                FirePropertyChanged(nameof(IsLoading));
        }
    }

    internal async Task Populate(DataSourcePopulateMode mode)
    {
        DataRequest request = new DataRequest()
        {
            FilterModel = Filtering?.FilterModel,
            SearchPattern = Filtering?.SearchPattern,
            SortLevels = new ReadOnlyCollection<SortLevel>(Sorting?.LevelsSource ?? _emptySortLevelsList),
            StartIndex = 0,
            RequestedCount = int.MaxValue,
        };
        if (Data!.SupportPaging)
        {
            // For the next page the start moves one page past the previous request, e.g. start 50
            // with 50 requested gives 100; once everything is loaded it stays at the previous
            // start.
            if (mode == DataSourcePopulateMode.NextPage)
            {
                if (Data!.AllObjectsLoaded)
                    request.StartIndex = _lastRequest == null ? 0 : _lastRequest!.StartIndex;
                else
                    request.StartIndex = _lastRequest == null ? 0 : _lastRequest!.StartIndex + _lastRequest.RequestedCount;
            }
            // Without a page size 50 is used, since local paging can still be on when PageSize is
            // null.
            request.RequestedCount = Data.PageSize ?? 50;
        }
        // A first load always resets; otherwise an identical request is dropped, and a change that
        // filtering, sorting or grouping reports as needing a remote request turns the load into a
        // reset.
        bool reset = mode == DataSourcePopulateMode.Reset || _lastRequest == null;
        if (!reset && _lastRequest!.SameRequest(request))
            return;
        if (!reset)
        {
            bool remoteRequest = false;
            if (Filtering != null && Filtering.NeedRemoteRequest(_lastRequest!, request))
                remoteRequest = true;
            else if (Sorting != null && Sorting.NeedRemoteRequest(_lastRequest!, request))
                remoteRequest = true;
            else if (Grouping != null && Grouping.NeedRemoteRequest(_lastRequest!, request))
                remoteRequest = true;
            reset = remoteRequest;
        }
        _lastRequest = request;

        // Setting the new source cancels any load still running for an older request.
        CancellationTokenSource = new CancellationTokenSource();
        request.CancellationToken = CancellationTokenSource.Token;

        try
        {
            IsFailed = false;
            IList result = await PopulateCore(request, reset);
            // If the token was cancelled while awaiting, by CancelLoad or a newer load, these
            // results are discarded so they can't overwrite newer ones.
            if (request.CancellationToken.IsCancellationRequested)
            {
                OnLoadingCancelled(request);
                return;
            }

            HashSet<object> uniqueObjects = new HashSet<object>();
            // On an appended page the earlier set seeds the new one, so an object already shown on
            // page one is dropped from page two; a reset starts from an empty set.
            if (!reset && !Data.AllowDuplicates)
                uniqueObjects.UnionWith(_uniqueObjects);
            if (!Data.AllowDuplicates)
            {
                List<object> objects = new List<object>();
                foreach (object item in result)
                {
                    if (uniqueObjects.Add(item))
                        objects!.Add(item);
                }
                result = objects;
            }

            List<object> modelObjects = result.Cast<object>().ToList();
            IEnumerable<object> group = await GroupObjects(modelObjects);
            if (request.CancellationToken.IsCancellationRequested)
            {
                OnLoadingCancelled(request);
                return;
            }

            // Both lists and the unique set change together on the main thread; a start index of
            // zero replaces the content and any other index appends to it.
            Dispatcher.RunOnMainThread(() =>
            {
                _uniqueObjects = uniqueObjects;
                if (request.StartIndex == 0)
                {
                    _groupedModelObjects.Clear();
                    _ungroupedModelObjects.Clear();
                }
                _groupedModelObjects.AddRange(group);
                _ungroupedModelObjects.AddRange(modelObjects);
            });

            OnLoadingCompleted();
        }
        catch (OperationCanceledException)
        {
            // Cancellation from the loader ends the load quietly, without marking it failed.
            OnLoadingCancelled(request);
        }
        catch (Exception)
        {
            // The load is over; the error still goes on to the caller.
            IsFailed = true;
            OnLoadingCancelled(request);
            throw;
        }
    }

    /// <summary>
    /// Cancellation passes through untouched so that Populate treats it as a quiet cancel rather
    /// than a failure.
    /// </summary>
    async Task<IList> PopulateCore(DataRequest request, bool reset)
    {
        try
        {
            return await Data!.Load(request, reset);
        }
        catch (OperationCanceledException)
        {
            throw;
        }
        catch (Exception ex)
        {
            // In debug mode, or when the exception is already an CyrirenException, it passes
            // through unchanged; otherwise it is wrapped once.
            if (Application.Current.IsDebugMode || ex is CyrirenException)
                throw;
            throw new CyrirenException(ex);
        }
    }

    async Task<IEnumerable<object>> GroupObjects(IEnumerable<object> objects)
    {
        // Without grouping settings the objects come back unchanged.
        if (Grouping == null)
            return objects;
        return await Grouping.Group(objects);
    }

    /// <summary>
    /// Fire-and-forget entry used by settings changes; exceptions from the load are not returned to
    /// the caller.
    /// </summary>
    public async void SchedulePopulate(DataSourcePopulateMode mode)
    {
        await SchedulePopulateAsync(mode);
    }

    async Task SchedulePopulateAsync(DataSourcePopulateMode mode)
    {
        // Before Start nothing is scheduled; Start performs the first load itself.
        if (!_started)
            return;

        DataRequest request = new DataRequest()
        {
            FilterModel = Filtering?.FilterModel,
            SearchPattern = Filtering?.SearchPattern,
            SortLevels = new ReadOnlyCollection<SortLevel>(Sorting?.LevelsSource ?? _emptySortLevelsList),
            StartIndex = 0,
            RequestedCount = int.MaxValue,
        };
        if (Data!.SupportPaging)
        {
            if (mode == DataSourcePopulateMode.NextPage)
            {
                if (Data!.AllObjectsLoaded)
                    request.StartIndex = _lastRequest == null ? 0 : _lastRequest!.StartIndex;
                else
                    request.StartIndex = _lastRequest == null ? 0 : _lastRequest!.StartIndex + _lastRequest.RequestedCount;
            }
            request.RequestedCount = Data.PageSize ?? 50;
        }
        // A load already running with a mode comparing equal or lower, for the same request, makes
        // this call redundant.
        if (_currentPopulateMode != null && _currentPopulateMode.Value <= mode
            && request.SameRequest(_lastRequest))
            return;

        if (_scheduledRefreshMode != null
            && _scheduledRefreshMode.Value <= mode)
            return;

        _scheduledRefreshMode = mode;
        // Yielding lets further calls in the same turn store their mode first, so this call
        // continues with the lowest-comparing mode stored while it waited.
        await Task.Yield();
        if (_scheduledRefreshMode != null)
            mode = _scheduledRefreshMode.Value;
        _scheduledRefreshMode = null;

        // The check repeats because the mode may have changed during the yield.
        if (_currentPopulateMode != null && _currentPopulateMode.Value <= mode
            && request.SameRequest(_lastRequest))
            return;

        // Clearing the source cancels any running load before the new one starts.
        CancellationTokenSource = null;
        _currentPopulateMode = mode;
        _populateIndex++;
        int populateIndex = _populateIndex;
        try
        {
            await Populate(mode);
        }
        finally
        {
            // A newer scheduled load may have started meanwhile; only the last one clears the
            // current mode.
            if (populateIndex == _populateIndex)
                _currentPopulateMode = null;
        }
    }

    void OnLoadingCompleted()
    {
        // A load whose source has already been cleared, for example by a newer schedule, ends
        // nothing here.
        if (!IsLoading)
            return;
        CancellationTokenSource = null;
        // Clearing the source cancels its token, so the stored request is given
        // CancellationToken.None instead of keeping that cancelled token.
        if (_lastRequest != null)
            _lastRequest.CancellationToken = CancellationToken.None;
        var tcs = Interlocked.Exchange(ref _cancelCompletionSource, null);
        // False tells any waiter on the completion source that the load finished rather than being
        // cancelled.
        tcs?.SetResult(false);
    }

    /// <summary>
    /// Only the newest request's load is ended here; an older one that sees its cancellation late
    /// leaves the newer load running.
    /// </summary>
    void OnLoadingCancelled(DataRequest request)
    {
        if (!IsLoading || request != _lastRequest)
            return;
        CancellationTokenSource = null;
        if (_lastRequest != null)
            _lastRequest.CancellationToken = CancellationToken.None;
        var tcs = Interlocked.Exchange(ref _cancelCompletionSource, null);
        // True tells any waiter on the completion source that the load ended by cancellation.
        tcs?.SetResult(true);
    }

    public bool IsStarted => _started;

    public async void Start()
    {
        if (_started)
            return;
        // The flag is set before the first load so that SchedulePopulate calls made during that
        // load are not ignored.
        _started = true;
        if (PopulateOnStart)
            await Populate(DataSourcePopulateMode.Reset);
    }

    public void CancelLoad()
    {
        CancellationTokenSource?.Cancel();
    }

    /// <summary>
    /// Grouping only matters when grouping settings exist and have at least one level; otherwise
    /// the grouped list mirrors the ungrouped one.
    /// </summary>
    bool SupportGrouping => Grouping != null && Grouping.GroupLevels.Count > 0;

    public void AddModel(object model)
    {
        // Edits here bypass the loader: the unique set is updated so a later appended page won't
        // repeat the model, and the grouped list is either edited at the same place or regrouped.
        _uniqueObjects.Add(model);
        _ungroupedModelObjects.Add(model);
        if (!SupportGrouping)
            _groupedModelObjects.Add(model);
        else
            RefreshGroupedModelObjects();
    }

    public bool RemoveModel(object model)
    {
        _uniqueObjects.Remove(model);
        bool result = _ungroupedModelObjects.Remove(model);
        if (!result)
            return false;
        // If the grouped list held the model directly the edit is complete; otherwise the grouped
        // list is recomputed from the remaining models.
        if (_groupedModelObjects.Remove(model))
            return true;
        RefreshGroupedModelObjects();
        return result;
    }

    public void RemoveModelAt(int index)
    {
        // The index refers to the ungrouped list, whose positions may differ from those in the
        // grouped list.
        var model = _ungroupedModelObjects[index];
        _uniqueObjects.Remove(model);
        _ungroupedModelObjects.RemoveAt(index);
        if (!SupportGrouping)
            _groupedModelObjects.Remove(model);
        else
            RefreshGroupedModelObjects();
    }

    public void InsertModel(int index, object model)
    {
        _uniqueObjects.Add(model);
        _ungroupedModelObjects.Insert(index, model);
        if (!SupportGrouping)
            _groupedModelObjects.Insert(index, model);
        else
            RefreshGroupedModelObjects();
    }

    /// <summary>
    /// Regroups the ungrouped list and edits the grouped list in place inside one batch update, so
    /// existing entries are kept instead of the whole list being cleared.
    /// </summary>
    async void RefreshGroupedModelObjects()
    {
        var objects = await GroupObjects(_ungroupedModelObjects);

        _groupedModelObjects.BeginUpdate();
        try
        {
            // Entries missing from the new grouping are collected and removed first.
            HashSet<object> objectSet = new HashSet<object>(_groupedModelObjects);
            foreach (object model in objects)
                objectSet.Remove(model);

            for (int i = 0; i < _groupedModelObjects.Count; i++)
            {
                if (objectSet.Contains(_groupedModelObjects[i]))
                {
                    _groupedModelObjects.RemoveAt(i);
                    i--;
                }
            }
            // The new order is then walked and misplaced items are moved: with [A, B, C] and a new
            // result [C, A], B is removed, C moves to index 0 giving [C, A], and A already matches
            // at index 1.
            int index = 0;
            foreach (object model in objects)
            {
                // The == on object compares references, so an equal but different instance counts
                // as out of place.
                if (_groupedModelObjects.Count > index
                    && _groupedModelObjects[index] == model)
                {
                    index++;
                    continue;
                }
                // An item that moved is taken from its old place, which lies after the index.
                _groupedModelObjects.Remove(model);
                _groupedModelObjects.Insert(index, model);
                index++;
            }
        }
        finally { _groupedModelObjects.EndUpdate(); }
    }
}

internal class DataSource<MODEL> : DataSource, IDataSource
{
    internal DataSource()
    {
        Data = new DataSourceSettings<MODEL>(this);
    }
}
