/*
 * Vertical separator usable as a toolbar item; ToolbarController puts one at the front of the
 * toolbar it controls.
 */
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Elements;

internal sealed class ToolbarSeparator : Separator, ICyrirenToolbarItem
{
    public ToolbarSeparator()
    {
        Type = SeparatorType.Vertical;
    }
}
