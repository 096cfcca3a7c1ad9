/*
 * Sealed sorting settings for list pages over a model data source; constructible only inside this
 * assembly and hidden from editor completion.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public sealed class ListPageSortingSourceSettings<MODEL> : SortingSourceSettings<MODEL>
  {
    internal ListPageSortingSourceSettings(DataSource<MODEL> dataSource) : base(dataSource) { }
  }
}
