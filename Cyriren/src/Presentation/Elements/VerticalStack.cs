/*
 * Lays items out top to bottom: item i goes to column 0, row i, stretched to the column's width
 * and aligned to the top by default.
 */
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements
{
    public sealed class VerticalStack : StackPanel
    {
        public VerticalStack(params Element[] items) : base(items) { }
        public VerticalStack(IEnumerable<Element> items) : base(items) { }

        protected override GridCell CreateCell(int index) =>
            new GridCell(Items[index])
                .Row(index)
                .StretchedHorizontally();
    }
}
