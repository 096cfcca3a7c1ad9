/*
 * Internal element with no state or behavior of its own beyond Element.
 */
namespace Cyriren.Presentation.Elements;

internal sealed class NavigationDivider : Element
{
    public NavigationDivider()
    {

    }
}
