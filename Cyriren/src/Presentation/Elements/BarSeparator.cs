/*
 * Declares an empty internal Element subclass that adds no members or behavior.
 */
namespace Cyriren.Presentation.Elements
{
    internal sealed class BarSeparator : Element
    {
    }
}
