/*
 * Describes where one element sits in a grid and how it is aligned, through chainable methods that
 * each change this cell and return it. GridDefinition reads these values to size its rows and
 * columns: column and row ranges are inclusive indexes, HorizontalWeight and a label's Length feed
 * the column weight and width, and FilledHorizontally decides column stretch. A new cell sits at
 * row 0 and column 0, aligned top-left, with weight 1.
 */
namespace Cyriren.Presentation.Elements
{
    public class GridCell
    {
        private int _fromColumn;
        private int _toColumn;
        private int _fromRow;
        private int _toRow;
        private bool _filledHorizontally;
        private int _horizontalWeight = 1;

        /// <summary>
        /// Internal, so code outside this assembly gets cells only from builders and layouts.
        /// </summary>
        internal GridCell(Element element)
        {
            Element = element;
            HorizontalAlignment = HorizontalAlignment.Left;
            VerticalAlignment = VerticalAlignment.Top;
        }

        public Element Element { get; }

        public int FromColumn
        {
            get => _fromColumn;
            private set
            {
                if (_fromColumn == value) return;
                _fromColumn = value;
            }
        }

        /// <summary>
        /// Inclusive last column: GridDefinition makes the column count the largest ToColumn plus
        /// one.
        /// </summary>
        public int ToColumn
        {
            get => _toColumn;
            private set
            {
                if (_toColumn == value) return;
                _toColumn = value;
            }
        }

        public int FromRow
        {
            get => _fromRow;
            private set
            {
                if (_fromRow == value) return;
                _fromRow = value;
            }
        }

        public int ToRow
        {
            get => _toRow;
            private set
            {
                if (_toRow == value) return;
                _toRow = value;
            }
        }

        public bool FilledHorizontally
        {
            get => _filledHorizontally;
            private set
            {
                if (_filledHorizontally == value) return;
                _filledHorizontally = value;
            }
        }

        public HorizontalAlignment HorizontalAlignment { get; private set; }

        public VerticalAlignment VerticalAlignment { get; private set; }

        public GridCell Row(int row)
        {
            FromRow = row;
            ToRow = row;
            return this;
        }
        /// <summary>
        /// Both bounds default to 0, so calling it with no arguments puts the cell back in the
        /// first row.
        /// </summary>
        public GridCell Rows(int from = 0, int to = 0)
        {
            FromRow = from;
            ToRow = to;
            return this;
        }

        public GridCell Column(int column)
        {
            FromColumn = column;
            ToColumn = column;
            return this;
        }
        /// <summary>
        /// For a span such as Columns(1, 3), GridDefinition sets stretch for none of these columns
        /// and counts the cell's weight and label width only toward columns 1 and 3, not 2.
        /// </summary>
        public GridCell Columns(int from = 0, int to = 0)
        {
            FromColumn = from;
            ToColumn = to;
            return this;
        }

        public GridCell AlignedToRight()
        {
            HorizontalAlignment = HorizontalAlignment.Right;
            return this;
        }

        public GridCell AlignedToLeft()
        {
            HorizontalAlignment = HorizontalAlignment.Left;
            return this;
        }

        public GridCell StretchedHorizontally()
        {
            HorizontalAlignment = HorizontalAlignment.Stretch;
            return this;
        }

        public GridCell StretchedVertically()
        {
            VerticalAlignment = VerticalAlignment.Stretch;
            return this;
        }

        public GridCell AlignedToTop()
        {
            VerticalAlignment = VerticalAlignment.Top;
            return this;
        }

        public GridCell AlignedToBottom()
        {
            VerticalAlignment = VerticalAlignment.Bottom;
            return this;
        }

        public GridCell AlignedToHorizontalCenter()
        {
            HorizontalAlignment = HorizontalAlignment.Center;
            return this;
        }

        public GridCell AlignedToVerticalCenter()
        {
            VerticalAlignment = VerticalAlignment.Center;
            return this;
        }

        /// <summary>
        /// For a cell in one column whose element is not a Label with positive Length, this makes
        /// GridDefinition stretch that column to fill space.
        /// </summary>
        public GridCell FillHorizontalSpace()
        {
            FilledHorizontally = true;
            return this;
        }

        public GridCell AlignedToCenter()
        {
            HorizontalAlignment = HorizontalAlignment.Center;
            VerticalAlignment = VerticalAlignment.Center;
            return this;
        }

        /// <summary>
        /// Sets both axes; a later single-axis call overrides just that axis.
        /// </summary>
        public GridCell Stretched()
        {
            HorizontalAlignment = HorizontalAlignment.Stretch;
            VerticalAlignment = VerticalAlignment.Stretch;
            return this;
        }

        public int HorizontalWeight
        {
            get => _horizontalWeight;
            private set
            {
                if (_horizontalWeight == value) return;
                _horizontalWeight = value;
            }
        }

        /// <summary>
        /// Zero or negative weights become 1, so WidthHorizontalWeight(0) gives 1 and
        /// WidthHorizontalWeight(3) gives 3; the column takes the largest weight of its cells.
        /// </summary>
        public GridCell WidthHorizontalWeight(int weight)
        {
            HorizontalWeight = weight > 0 ? weight : 1;
            return this;
        }
    }
}
