/*
 * An empty content page with no members of its own.
 */
namespace Cyriren.Presentation.Elements
{
    internal sealed class NullPage : ContentPage
    {
        public NullPage()
        {
        }
    }
}
