/*
 * Data source over an in-memory model collection that exposes a paged, read-only view through
 * Objects. Edits to the models raise batches that OnBatchCollectionChanged replays onto the
 * visible _items list, while SchedulePopulate grows or rebuilds that list a page at a time.
 * Nothing is loaded until Start; after that, a changed search pattern, filter model or page size
 * triggers a reset repopulation.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Cyriren.Presentation;

/// <summary>
/// Источник данных из коллекции
/// </summary>
/// <typeparam name="MODEL">Тип элементов коллекции</typeparam>
internal class CollectionDataSource<MODEL> : BaseNotifyPropertyChanged, IDataSource, IDataSourceSettings, IFilterSettings
{
    /// <summary>
    /// Full set of models; the visible list is filled from it.
    /// </summary>
    private readonly BatchObservableCollection<MODEL> _collection;
    /// <summary>
    /// Visible subset in model order, wrapped read-only as Objects.
    /// </summary>
    private readonly BatchObservableCollection<object> _items;

    private bool _supportPaging;
    private int _pageSize;

    private string _searchPattern;
    private object _filterModel;

    /// <summary>
    /// Gate for SchedulePopulate; stays false until Start.
    /// </summary>
    private bool _started;

    /// <summary>
    /// Конструктор
    /// </summary>
    public CollectionDataSource() : this(null)
    {
    }

    /// <summary>
    /// Конструктор
    /// </summary>
    /// <param name="collection">Коллекция элементов</param>
    public CollectionDataSource(BatchObservableCollection<MODEL> collection)
    {
        _collection = collection ?? new BatchObservableCollection<MODEL>();
        _collection.BatchCollectionChanged += OnBatchCollectionChanged;

        _items = new BatchObservableCollection<object>();
        Objects = new BatchReadOnlyObservableCollection<object>(_items);

        // Not started yet, so this only records the page size; Start does the first load.
        EnablePaging(50);
    }

    /// <summary>
    /// Gets the collection of models as the body of this grid view.
    /// </summary>
    public ObservableCollection<MODEL> Source => _collection;

    public bool SupportPaging
    {
        get => _supportPaging;
        set => SetProperty(ref _supportPaging, value);
    }

    /// <summary>
    /// Null when paging is off, so callers cannot mistake the internal 0 for a page size.
    /// </summary>
    public int? PageSize => SupportPaging ? _pageSize : null;

    public void EnablePaging(int count)
    {
        if (count <= 0)
        {
            return;
        }

        _pageSize = count;
        SupportPaging = true;
        SchedulePopulate(DataSourcePopulateMode.Reset);
    }

    public void DisablePaging()
    {
        // Does not repopulate; with _pageSize at 0, the next SchedulePopulate appends all
        // remaining models in one step.
        _pageSize = 0;
        SupportPaging = false;
    }

    public string SearchPattern
    {
        get => _searchPattern;
        set
        {
            // Repopulates only when SetProperty reports a changed value.
            if (SetProperty(ref _searchPattern, value))
            {
                SchedulePopulate(DataSourcePopulateMode.Reset);
            }
        }
    }

    public object FilterModel
    {
        get => _filterModel;
        set
        {
            if (SetProperty(ref _filterModel, value))
            {
                SchedulePopulate(DataSourcePopulateMode.Reset);
            }
        }
    }

    private void OnBatchCollectionChanged(object sender, BatchNotifyCollectionChangedEventArgs e)
    {
        // One outer update, so the Clear, Insert and RemoveAt calls below nest into it and
        // listeners see a single batch.
        _items.BeginUpdate();
        try
        {
            foreach (var change in e.Changes)
            {
                switch (change.Type)
                {
                    case CollectionChangeType.Clear:
                        _items.Clear();
                        break;
                    case CollectionChangeType.Insert:
                        // Only positions inside or at the end of the loaded part are mirrored:
                        // with 50 of 120 models shown, an insert at 10 grows the list to 51, while
                        // an insert at 80 is ignored until a later page loads it.
                        if (change.Index <= _items.Count)
                        {
                            _items.Insert(change.Index, change.Item);
                        }

                        break;
                    case CollectionChangeType.Remove:
                        if (change.Index < _items.Count)
                        {
                            _items.RemoveAt(change.Index);
                        }

                        break;
                }
            }
        }
        finally
        {
            _items.EndUpdate();
        }
    }

    public bool IsLoading => false;
    public bool IsRefreshing => false;

    public bool IsFailed => false;

    public IDataSourceSettings Data => this;

    public IFilterSettings Filtering => this;

    public IGroupingSourceSettings Grouping => null;

    public IReadOnlyList<object> Objects { get; }

    public void AddModel(object model)
    {
        // The cast throws if the model is not a MODEL.
        _collection.Add((MODEL)model);
    }

    public void InsertModel(int index, object model)
    {
        _collection.Insert(index, (MODEL)model);
    }

    public bool RemoveModel(object model)
    {
        return _collection.Remove((MODEL)model);
    }

    public void RemoveModelAt(int index)
    {
        _collection.RemoveAt(index);
    }

    public void SchedulePopulate(DataSourcePopulateMode mode)
    {
        if (!_started)
        {
            return;
        }

        // Nothing more to page in once every model is visible.
        if (mode == DataSourcePopulateMode.NextPage && _collection.Count == _items.Count)
        {
            return;
        }

        if (mode == DataSourcePopulateMode.Reset)
        {
            _items.Clear();
        }

        // Paging off: append everything not yet shown.
        if (_pageSize == 0)
        {
            _items.AddRange(_collection.Skip(_items.Count).Cast<object>());

            return;
        }

        var startIndex = _items.Count;
        // Fills up to the next page boundary: with page size 50, 0 loaded gives 50, 51 loaded
        // gives 49 (to 100), and exactly 50 loaded gives 50.
        var count = _pageSize - (_items.Count % _pageSize);
        // Capped at the end of the collection: with 120 models and 100 loaded, 50 becomes 20.
        if (startIndex + count > _collection.Count)
        {
            count = _collection.Count - startIndex;
        }

        _items.AddRange(_collection.Skip(startIndex).Take(count).Cast<object>());
    }

    public bool IsStarted => _started;

    public void Start()
    {
        // Repeated calls do not reload.
        if (_started)
        {
            return;
        }

        _started = true;
        SchedulePopulate(DataSourcePopulateMode.Reset);
    }

    public void CancelLoad()
    {
        // nothing to do
    }
}
