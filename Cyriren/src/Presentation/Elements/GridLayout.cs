/*
 * Lets a caller fill the grid through a builder callback run between BeginUpdate and EndUpdate;
 * EndUpdate sits in finally so the update closes even if the callback throws.
 */
using System;

namespace Cyriren.Presentation.Elements
{
    public class GridLayout : Layout
    {
        public GridLayout(Action<GridLayoutBuilder> setup = null)
        {
            if (setup != null)
            {
                Grid.Cells.BeginUpdate();
                try
                {
                    setup.Invoke(new GridLayoutBuilder(this));
                }
                finally
                {
                    Grid.Cells.EndUpdate();
                }
            }
        }
    }
}
