/*
 * Wraps a single Element as a Layout: the grid holds at most one cell, at row 0 and column 0,
 * stretched both ways, and setting Element replaces that cell.
 */
using System.Linq;

namespace Cyriren.Presentation.Elements
{
    public class ElementLayout : Layout
    {
        public ElementLayout() { }
        public ElementLayout(Element element) => Element = element;

        public Element Element
        {
            get => Grid.Cells.FirstOrDefault()?.Element;
            set
            {
                // An equal element leaves the grid untouched.
                if (Element == value) return;
                Grid.Cells.BeginUpdate();
                try
                {
                    Grid.Cells.Clear();
                    Grid.Cells.Add(new GridCell(value).StretchedHorizontally().StretchedVertically());
                }
                finally
                {
                    Grid.Cells.EndUpdate();
                }
            }
        }
    }
}
