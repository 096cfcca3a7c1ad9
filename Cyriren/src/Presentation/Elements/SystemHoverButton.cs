/*
 * Internal HoverButton subclass that adds nothing beyond calling the base constructor.
 */
namespace Cyriren.Presentation.Elements;

internal class SystemHoverButton : HoverButton
{
    public SystemHoverButton() : base() { }
}
