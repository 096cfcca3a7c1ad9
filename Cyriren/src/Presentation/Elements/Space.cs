namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Represents an element that adds “air“ to the screen.
    /// </summary>
    public sealed class Space : Element
    {
    }
}
