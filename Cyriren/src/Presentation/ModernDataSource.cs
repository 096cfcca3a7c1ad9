/*
 * Data source facade that delegates everything to a replaceable inner source while keeping one
 * Objects instance. SetDataSource swaps the inner source, moves the property-change subscription,
 * points the ObjectsCollection wrapper at the new list, then carries over paging and started
 * state. Listeners attached to Objects or to PropertyChanged therefore survive a swap and get a
 * reset batch instead of holding a stale list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

namespace Cyriren.Presentation;

/// <summary>
/// Источник данных
/// </summary>
internal class ModernDataSource : BaseNotifyPropertyChanged, IDataSource, IDataSourceSettings, IFilterSettings
{
    private IDataSource _dataSource;
    private readonly ObjectsCollection _objects;

    /// <summary>
    /// Конструктор
    /// </summary>
    public ModernDataSource()
    {
        // Starts with an empty in-memory source so that delegation works before SetDataSource.
        _dataSource = new CollectionDataSource<object>();
        _dataSource.PropertyChanged += OnDataSourcePropertyChanged;
        // Created once; only its Source changes afterwards.
        _objects = new ObjectsCollection(_dataSource.Objects);
    }

    public void SetDataSource(IDataSource dataSource)
    {
        // Null means an empty in-memory source, and a new one each call, so it never matches the
        // current source.
        dataSource ??= new CollectionDataSource<object>();
        if (_dataSource == dataSource)
        {
            return;
        }

        var oldDataSource = _dataSource;
        // The old source's pending load is cancelled and its events are detached before the swap.
        oldDataSource.CancelLoad();
        oldDataSource.PropertyChanged -= OnDataSourcePropertyChanged;
        _dataSource = dataSource;
        _dataSource.PropertyChanged += OnDataSourcePropertyChanged;

        // Repointing the wrapper raises its reset batch before paging and start are applied.
        _objects.Source = _dataSource.Objects;

        // Carries over the old paging setting; when it is on, PageSize holds a value.
        if (oldDataSource.Data.SupportPaging)
        {
            _dataSource.Data.EnablePaging(oldDataSource.Data.PageSize.Value);
        }
        else
        {
            _dataSource.Data.DisablePaging();
        }

        // The new source is started only if the old one was, so an unstarted facade stays
        // unloaded.
        if (oldDataSource.IsStarted)
        {
            _dataSource.Start();
        }
    }

    private void OnDataSourcePropertyChanged(object sender, PropertyChangedEventArgs e)
    {
        // Re-raised from this facade so subscribers never rebind.
        FirePropertyChanged(e);
    }

    public bool IsLoading => _dataSource.IsLoading;

    public bool IsRefreshing => _dataSource.IsRefreshing;

    public bool IsFailed => _dataSource.IsFailed;

    public IDataSourceSettings Data => _dataSource.Data;

    public IFilterSettings Filtering => _dataSource.Filtering;

    public IGroupingSourceSettings Grouping => _dataSource.Grouping;

    /// <summary>
    /// The stable wrapper held in _objects, so listeners of the list hear a replaced source.
    /// </summary>
    public IReadOnlyList<object> Objects => _objects;

    public bool IsStarted => _dataSource.IsStarted;

    public bool SupportPaging => _dataSource.Data.SupportPaging;

    public int? PageSize => _dataSource.Data.PageSize;

    public string SearchPattern
    {
        get => _dataSource.Filtering.SearchPattern;
        set => _dataSource.Filtering.SearchPattern = value;
    }

    public object FilterModel
    {
        get => _dataSource.Filtering.FilterModel;
        set => _dataSource.Filtering.FilterModel = value;
    }

    public void AddModel(object model) => _dataSource.AddModel(model);

    public void CancelLoad() => _dataSource.CancelLoad();

    public void EnablePaging(int pageSize) => _dataSource.Data.EnablePaging(pageSize);

    public void DisablePaging() => _dataSource.Data.DisablePaging();

    public void InsertModel(int index, object model) => _dataSource.InsertModel(index, model);

    public bool RemoveModel(object model) => _dataSource.RemoveModel(model);
    public void RemoveModelAt(int index) => _dataSource.RemoveModelAt(index);

    public void SchedulePopulate(DataSourcePopulateMode mode) => _dataSource.SchedulePopulate(mode);

    public int Count => _dataSource.Count;
    public void Start() => _dataSource.Start();

    /// <summary>
    /// Обертка, что коллекция оставалась постоянной. Поиск по коллекции есть повсеместно, а подмена данных сложна.
    /// </summary>
    private class ObjectsCollection : IReadOnlyList<object>, IBatchNotifyCollectionChanged
    {
        /// <summary>
        /// Empty start, so the first Source assignment has an old list to compare against.
        /// </summary>
        private IReadOnlyList<object> _source = Array.Empty<object>();
        private IBatchNotifyCollectionChanged _batch;

        public ObjectsCollection(IReadOnlyList<object> source)
        {
            Source = source;
        }

        public int Count => _source.Count;

        public object this[int index] => _source[index];

        public IReadOnlyList<object> Source
        {
            get => _source;
            set
            {
                // Assigning the same list again does nothing and raises no reset.
                if (_source == value)
                {
                    return;
                }

                if (_batch is not null)
                {
                    _batch.BatchCollectionChanged -= OnSourceChanged;
                }

                var oldSource = _source;
                _source = value;
                // Sources that don't raise batches are still readable but send no change events.
                _batch = _source as IBatchNotifyCollectionChanged;
                if (_batch is not null)
                {
                    _batch.BatchCollectionChanged += OnSourceChanged;
                }

                // Reset only when there is something to show or remove: old 3 items and new [a,b]
                // gives Clear, Insert(0,a), Insert(1,b); both empty gives no event.
                if (oldSource.Count > 0 || _source.Count > 0)
                {
                    // был сброс источника, надо уведомить коллекции
                    var changes = new List<CollectionChange>();
                    changes.Add(CollectionChange.Clear);
                    for (var i = 0; i < _source.Count; i++)
                    {
                        changes.Add(new CollectionChange { Index = i, Type = CollectionChangeType.Insert, Item = _source[i] });
                    }

                    BatchCollectionChanged?.Invoke(this, new BatchNotifyCollectionChangedEventArgs(changes));
                }
            }
        }

        public event BatchChangesEventHandler BatchCollectionChanged;

        /// <summary>
        /// Forwards with the wrapper as sender so that listeners see a single source.
        /// </summary>
        private void OnSourceChanged(object sender, BatchNotifyCollectionChangedEventArgs e)
        {
            BatchCollectionChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Enumerates whatever list is current when enumeration starts.
        /// </summary>
        public IEnumerator<object> GetEnumerator()
        {
            return _source.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
