/*
 * Enumerates the indicator shapes a tree node can be drawn with.
 */
namespace Cyriren.Presentation.Elements;

internal enum TreeNodeIndicatorStyle
{
    Leaf,
    Collapsed,
    Expanded,
    FoldedSingle,
    FoldedTop,
    FoldedBottom,
    FoldedMiddle
}
