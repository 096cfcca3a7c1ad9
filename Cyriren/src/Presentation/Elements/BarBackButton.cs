/*
 * A back-button element that adds no members of its own to Interactive.
 */
namespace Cyriren.Presentation.Elements
{
    class BarBackButton : Interactive {
    }
}
