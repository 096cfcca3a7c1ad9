/*
 * Per-row data created by GridDefinition.
 */
namespace Cyriren.Presentation.Elements
{
    internal sealed class GridRow
    {
        private readonly GridDefinition _def;
        private int _weight;

        internal GridRow(int index, GridDefinition def)
        {
            Index = index;
            Weight = 1;
            _def = def;
        }

        public int Index { get; private set; }
        internal GridElementStretch Stretch { get; set; }
        public int Weight
        {
            get => _weight;
            set
            {
                // Values below 1 are ignored, so setting 0 keeps the previous weight and a row's
                // weight never drops below the 1 set at construction.
                if (value < 1) return;
                _weight = value;
            }
        }
    }
}
