/*
 * Holds a layout's cells and derives row and column lists from them: on each batch change of the
 * cells, UpdateDefinitions resizes the lists to reach the highest ToRow and ToColumn, sets each
 * column's stretch, weight and character width, then raises Changed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Cyriren.Presentation.Elements
{
    internal sealed class GridDefinition
    {
        public Action Changed;

        private readonly BatchObservableCollection<GridCell> _cells = new GridCellsCollection();
        private readonly List<GridRow> _rows = new();
        private readonly List<GridColumn> _columns = new();

        public GridDefinition() => _cells.BatchCollectionChanged += OnCellsChanged;
        public BatchObservableCollection<GridCell> Cells => _cells;
        public List<GridRow> Rows => _rows;
        public List<GridColumn> Columns => _columns;

        private void OnCellsChanged(object sender, BatchNotifyCollectionChangedEventArgs e) => UpdateDefinitions();

        private void UpdateDefinitions()
        {
            // No cells still yields one column and one row; cells ending at column 2 give exactly
            // three columns.
            var columns = _cells.Count == 0 ? 0 : _cells.Max(x => x.ToColumn);
            var rows = _cells.Count == 0 ? 0 : _cells.Max(x => x.ToRow);

            while (_columns.Count > columns + 1) _columns.RemoveAt(_columns.Count - 1);
            while (_columns.Count < columns + 1) _columns.Add(new GridColumn(_columns.Count, this));

            while (_rows.Count > rows + 1) _rows.RemoveAt(_rows.Count - 1);
            while (_rows.Count < rows + 1) _rows.Add(new GridRow(_rows.Count, this));

            // Columns kept from an earlier pass keep their Stretch, so a column already set to
            // FillSpace stays so unless a single-column Label with positive Length turns it to
            // WrapContent.
            foreach (var cell in _cells)
            {
                UpdateColumn(cell);
                UpdateRow(cell);
            }

            // A cell counts for a column only if it starts or ends there; for example, Labels of
            // Length 10 and 25 with weights 1 and 3 give Weight 3 and MaxCharacters 25.
            foreach (var column in _columns)
            {
                var maxHorizontalWeight = 1;
                int? maxCharacters = null;
                foreach (var cell in _cells)
                {
                    if (cell.FromColumn != column.Index && cell.ToColumn != column.Index) continue;
                    maxHorizontalWeight = Math.Max(maxHorizontalWeight, cell.HorizontalWeight);
                    if (cell.Element is Label presenterLabel && presenterLabel.Length != 0)
                        maxCharacters = Math.Max(presenterLabel.Length, maxCharacters ?? 0);
                }
                column.Weight = maxHorizontalWeight;
                column.MaxCharacters = maxCharacters;
            }

            Changed?.Invoke();
        }

        private void UpdateRow(GridCell cell)
        {
        }

        private void UpdateColumn(GridCell cell)
        {
            // Cells spanning several columns never change a column's stretch.
            if (cell.FromColumn != cell.ToColumn) return;
            var column = _columns[cell.FromColumn];
            var element = cell.Element;
            if (cell.Element is Label { Length: > 0 })
            {
                column.Stretch = GridElementStretch.WrapContent;
                return;
            }

            if (column.Stretch == GridElementStretch.FillSpace) return;

            // Containers, multiline text inputs and Space fill; other elements fill only when
            // their cell asked for FillHorizontalSpace.
            if (element is ContainerWithLayout || element is TextInput { Multiline: true } || element is Space)
                column.Stretch = GridElementStretch.FillSpace;
            else
                column.Stretch = cell.FilledHorizontally ? GridElementStretch.FillSpace : GridElementStretch.WrapContent;
        }

        private class GridCellsCollection : BatchObservableCollection<GridCell>, IEnumerable<Element>
        {
            /// <summary>
            /// Lets the cell list also be enumerated as the elements it holds, in cell order.
            /// </summary>
            IEnumerator<Element> IEnumerable<Element>.GetEnumerator()
            {
                using var enumerator = GetEnumerator();
                while (enumerator.MoveNext())
                {
                    yield return enumerator.Current.Element;
                }
            }
        }
    }
}
