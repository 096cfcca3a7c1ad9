/*
 * Connects a typed list page to its items view. One ModernDataSource is assigned to the view once,
 * and models come into it either from an async loader or from a fixed collection swapped in.
 * Models reads that source's current objects on each access, and the editing and refresh calls all
 * go through it.
 */
using System;
using System.Threading.Tasks;
using System.Collections;
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements
{
    public sealed class ListPageDataSource<MODEL>
    {
        internal ListPageDataSource(ListPage<MODEL> page)
        {
            Page = page;
            _dataSource = new ModernDataSource();
            Models = new ReadonlyListAdapter<MODEL>(() => _dataSource.Objects);
            page.ItemsView.DataSource = _dataSource;
            // Created last because the filter settings receive this instance, whose page and data
            // source are set by then.
            _filtering = new ListPageFilterSettings<MODEL>(this);
        }

        internal ListPage<MODEL> Page { get; private set; }
        
        readonly ModernDataSource _dataSource;
        readonly ListPageFilterSettings<MODEL> _filtering;

        Func<DataRequest, Task<List<MODEL>>> _loadAsyncDelegate;

        public Func<DataRequest, Task<List<MODEL>>> LoadAsyncDelegate
        {
            get => _loadAsyncDelegate;
            set
            {
                // Assigning the same delegate again keeps the current source, its sorting and its
                // grouping.
                if (_loadAsyncDelegate == value)
                    return;

                // Each new loader gets a fresh async source with new sorting and grouping settings
                // bound to it, and both are published before the source is swapped in.
                var source = new AsyncDataSource<MODEL>() { LoadModelsDelegate = value };
                source.Sorting = Sorting = new ListPageSortingSourceSettings<MODEL>(source);
                source.Grouping = Grouping = new ListPageGroupingSourceSettings<MODEL>(source);
                _dataSource.SetDataSource(source);
                _loadAsyncDelegate = value;
            }
        }

        /// <summary>
        /// Sorting and grouping of the models the delegate loads: set with LoadAsyncDelegate, and
        /// started anew with each new delegate; null before the first.
        /// </summary>
        public ListPageSortingSourceSettings<MODEL> Sorting { get; private set; }

        public ListPageGroupingSourceSettings<MODEL> Grouping { get; private set; }

        internal ListPageFilterSettings<MODEL> Filtering => _filtering;
        
        public void SetupPaging(int pageSize)
        {
            _dataSource.EnablePaging(pageSize);
        }

        public void Fill(IEnumerable<MODEL> items) => _dataSource.SetDataSource(new CollectionDataSource<MODEL>(new BatchObservableCollection<MODEL>(items)));
        /// <summary>
        /// The cast selects the IEnumerable overload; without it, an array argument would bind to
        /// this params overload again and recurse.
        /// </summary>
        public void Fill(params MODEL[] items) => Fill((IEnumerable<MODEL>)items);

        public void Add(MODEL model) => _dataSource.AddModel(model);

        public void Insert(int index, MODEL model) => _dataSource.InsertModel(index, model);

        public bool Remove(MODEL model) => _dataSource.RemoveModel(model);

        public void RemoveAt(int index) => _dataSource.RemoveModelAt(index);

        public IReadOnlyList<MODEL> Models { get; }

        public void Refresh() => _dataSource.SchedulePopulate(DataSourcePopulateMode.Reset);
    }
}
