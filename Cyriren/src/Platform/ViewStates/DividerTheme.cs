namespace Cyriren.Platform.ViewStates
{
    /// <summary>
    /// Themes are records with init-only defaults taken from DefaultTheme, so `with` expressions
    /// override single values.
    /// </summary>
    internal record DividerTheme
    {
        public int ShortWidth { get; init; } = DefaultTheme.Divider.ShortWidth;
    }
}
