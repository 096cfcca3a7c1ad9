/*
 * Grouping settings for list pages over a model data source; constructible only inside this
 * assembly and hidden from editor completion.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class ListPageGroupingSourceSettings<MODEL> : GroupingSourceSettings<MODEL>
  {
    internal ListPageGroupingSourceSettings(DataSource<MODEL> dataSource) : base(dataSource) { }
  }
}
