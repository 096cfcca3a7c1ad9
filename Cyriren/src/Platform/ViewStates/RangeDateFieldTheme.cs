namespace Cyriren.Platform.ViewStates;

internal record RangeDateFieldTheme
{
    public int Width { get; init; }

    /// <summary>
    /// Width starts from the default theme unless an initializer sets another value.
    /// </summary>
    public RangeDateFieldTheme()
    {
        Width = DefaultTheme.RangeDateField.Width;
    }
}
