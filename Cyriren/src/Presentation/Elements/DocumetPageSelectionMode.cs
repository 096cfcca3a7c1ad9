/*
 * Whether document pages can be selected: not at all, singly, or several.
 */
namespace Cyriren.Presentation.Elements;

internal enum DocumetPageSelectionMode
{
    Disabled,
    OneItem,
    ManyItems,
}
