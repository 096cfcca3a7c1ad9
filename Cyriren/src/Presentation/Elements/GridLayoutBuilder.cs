/*
 * Adds cells to a GridLayout and returns each new cell for chained placement; a Layout is first
 * wrapped in a Box that keeps a reference to its cell.
 */
namespace Cyriren.Presentation.Elements
{
    public class GridLayoutBuilder
    {
        private readonly GridLayout _layout;

        internal GridLayoutBuilder(GridLayout layout) => _layout = layout;

        public GridCell Add(Element element)
        {
            var cell = new GridCell(element);
            _layout.Grid.Cells.Add(cell);
            return cell;
        }

        public GridCell Add(Layout layout)
        {
            var panel = new Box { Layout = layout };
            var cell = new GridCell(panel);
            panel.Cell = cell;

            _layout.Grid.Cells.Add(cell);

            return cell;
        }
    }
}
