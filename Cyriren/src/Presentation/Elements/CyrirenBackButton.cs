/*
 * An interactive element that adds no members beyond an empty constructor.
 */
namespace Cyriren.Presentation.Elements;

internal class CyrirenBackButton : Interactive
{
    public CyrirenBackButton()
    {
    }
}
