/*
 * Lays items out left to right: item i goes to row 0, column i, stretched to the row's height and
 * aligned left.
 */
using System.Collections.Generic;

namespace Cyriren.Presentation.Elements
{
    public sealed class HorizontalStack : StackPanel
    {
        public HorizontalStack(params Element[] items) : base(items) { }
        public HorizontalStack(IEnumerable<Element> items) : base(items) { }

        protected override GridCell CreateCell(int index) =>
            new GridCell(Items[index])
                .Column(index)
                .StretchedVertically()
                .AlignedToLeft();
    }
}
