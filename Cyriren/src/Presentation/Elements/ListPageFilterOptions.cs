/*
 * Base for filter options, holding the list page data source they configure when applied.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public abstract class ListPageFilterOptions<MODEL>
    {
        internal ListPageDataSource<MODEL> DataSource { get; }

        internal ListPageFilterOptions(ListPageDataSource<MODEL> dataSource) => DataSource = dataSource;
    }
}
