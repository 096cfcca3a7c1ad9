/*
 * Filtering settings for an item-selector data source. The type is hidden from editor listings,
 * can only be built inside the assembly, and passes the source to the base.
 */
using System.ComponentModel;

namespace Cyriren.Presentation.Elements
{
  [EditorBrowsable(EditorBrowsableState.Never)]
  internal sealed class ItemSelectorInputFilteringSourceSettings<MODEL> : FilteringSourceSettings
  {
    internal ItemSelectorInputFilteringSourceSettings(ItemSelectorInputDataSource<MODEL> dataSource) : base(dataSource) { }
  }
}
