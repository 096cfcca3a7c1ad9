/*
 * A layout that keeps one grid cell per item: any batch change to Items rebuilds all cells, and
 * subclasses decide each cell's placement from its index.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents a layout in which the elements are arranged in one row or column.
    /// </summary>
    public abstract class StackPanel : Layout
    {
        internal StackPanel() : base()
        {
            _items.BatchCollectionChanged += OnItemsCollectionChanged;
        }

        internal StackPanel(IEnumerable<Element> items) : base()
        {
            // The handler is attached before the initial items are added, so they get cells too.
            _items.BatchCollectionChanged += OnItemsCollectionChanged;

            Items.AddRange(items);
        }

        BatchObservableCollection<Element> _items = [];
        /// <summary>
        /// Content of the panel.
        /// </summary>
        public ObservableCollection<Element> Items => _items;

        void OnItemsCollectionChanged(object sender, BatchNotifyCollectionChangedEventArgs e)
        {
            // Clearing and re-adding run inside one update; the finally block ends it even if
            // CreateCell throws.
            Grid.Cells.BeginUpdate();
            try
            {
                Grid.Cells.Clear();
                for (int i = 0; i < Items.Count; i++)
                    Grid.Cells.Add(CreateCell(i));
            }
            finally
            {
                Grid.Cells.EndUpdate();
            }
        }

        protected abstract GridCell CreateCell(int index);
    }
}
