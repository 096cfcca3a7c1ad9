namespace Cyriren.Platform.ViewStates
{
    /// <summary>
    /// Colours of a counter, one per CounterVariant; both start from the default theme.
    /// </summary>
    internal record CounterTheme
    {
        public ColorWithForeground Primary { get; init; } = DefaultTheme.Counter.Primary;

        public ColorWithForeground Secondary { get; init; } = DefaultTheme.Counter.Secondary;
    }
}
