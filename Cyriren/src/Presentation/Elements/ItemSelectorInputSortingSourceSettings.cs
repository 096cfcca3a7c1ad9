/*
 * Sorting settings for an item-selector data source. The type is hidden from editor listings, can
 * only be built inside the assembly, and passes the source to the base.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  public sealed class ItemSelectorInputSortingSourceSettings<MODEL> : SortingSourceSettings<MODEL>
  {
    internal ItemSelectorInputSortingSourceSettings(ItemSelectorInputDataSource<MODEL> dataSource) : base(dataSource) { }
  }
}
