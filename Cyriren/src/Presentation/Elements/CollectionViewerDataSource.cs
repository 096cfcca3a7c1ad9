/*
 * Typed data source for CollectionViewer<MODEL>. Its constructor installs viewer-specific grouping
 * and sorting settings in the base properties. The new properties re-expose Data, Sorting and
 * Grouping cast to their concrete types.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    internal sealed class CollectionViewerDataSource<MODEL> : DataSource<MODEL>
    {
        public CollectionViewerDataSource(CollectionViewer<MODEL> viewer)
        {
            Viewer = viewer;
            // Viewer is assigned first, so the settings objects built next can already reach it
            // through this source.
            base.Grouping = new CollectionViewerGroupingSourceSettings<MODEL>(this);
            base.Sorting = new CollectionViewerSortingSourceSettings<MODEL>(this);
        }

        internal CollectionViewer<MODEL> Viewer { get; private set; }

        internal new DataSourceSettings<MODEL> Data { get { return (DataSourceSettings<MODEL>)base.Data; } }

        internal new CollectionViewerSortingSourceSettings<MODEL> Sorting { get { return (CollectionViewerSortingSourceSettings<MODEL>)base.Sorting; } }

        internal new CollectionViewerGroupingSourceSettings<MODEL> Grouping { get { return (CollectionViewerGroupingSourceSettings<MODEL>)base.Grouping; } }
    }


    [EditorBrowsable(EditorBrowsableState.Never)]
    public class CollectionViewerGroupingSourceSettings<MODEL> : GroupingSourceSettings<MODEL>
    {
        /// <summary>
        /// The constructor is internal, so outside code reaches these settings only through
        /// CollectionViewer&lt;MODEL&gt;.Grouping and Sorting.
        /// </summary>
        internal CollectionViewerGroupingSourceSettings(CollectionViewerDataSource<MODEL> dataSource) : base(dataSource)
        {

        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public sealed class CollectionViewerSortingSourceSettings<MODEL> : SortingSourceSettings<MODEL>
    {
        internal CollectionViewerSortingSourceSettings(CollectionViewerDataSource<MODEL> dataSource) : base(dataSource)
        {
        }
    }
}
