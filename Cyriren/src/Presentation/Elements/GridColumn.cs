/*
 * Per-column sizing data that GridDefinition rebuilds from its cells: stretch mode, a weight of at
 * least 1, and the widest label Length, or null when no label sets one.
 */
namespace Cyriren.Presentation.Elements
{
    internal sealed class GridColumn
    {
        internal GridColumn(int index, GridDefinition def)
        {
            Index = index;
            Weight = 1;
            MaxCharacters = null;
            Grid = def;
        }

        public GridDefinition Grid { get; }
        public int Index { get; private set; }
        public GridElementStretch Stretch { get; set; }
        public int Weight { get; set; }
        public int? MaxCharacters { get; set; }
    }
}
