/*
 * Typed data source for an item selector input. The constructor stores the input and installs its
 * own filtering and sorting settings in the base properties. The new properties read those back,
 * cast to their concrete types.
 */
namespace Cyriren.Presentation.Elements
{
    internal sealed class ItemSelectorInputDataSource<MODEL> : DataSource<MODEL>
    {
        public ItemSelectorInputDataSource(ItemSelectorInput<MODEL> input)
        {
            Input = input;
            base.Filtering = new ItemSelectorInputFilteringSourceSettings<MODEL>(this);
            base.Sorting = new ItemSelectorInputSortingSourceSettings<MODEL>(this);
        }

        internal ItemSelectorInput<MODEL> Input { get; private set; }
        
        internal new DataSourceSettings<MODEL> Data { get { return (DataSourceSettings<MODEL>)base.Data; } }

        internal new ItemSelectorInputFilteringSourceSettings<MODEL> Filtering { get { return (ItemSelectorInputFilteringSourceSettings<MODEL>)base.Filtering; } }

        internal new ItemSelectorInputSortingSourceSettings<MODEL> Sorting { get { return (ItemSelectorInputSortingSourceSettings<MODEL>)base.Sorting; } }
    }
}
