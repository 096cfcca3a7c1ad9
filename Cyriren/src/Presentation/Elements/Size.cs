namespace Cyriren.Presentation.Elements;

/// <summary>
/// Width and height in pixels, e.g. a video frame size.
/// </summary>
public readonly struct Size
{
    public Size(int width, int height)
    {
        Width = width;
        Height = height;
    }

    public int Width { get; }

    public int Height { get; }
}
