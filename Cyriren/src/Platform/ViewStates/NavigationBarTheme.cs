namespace Cyriren.Platform.ViewStates
{
    internal record NavigationBarTheme
    {
        public ColorWithForeground Color { get; init; } = DefaultTheme.NavigationBar.Color;
        /// <summary>
        /// Has no default initializer, so it is null unless the creator sets it.
        /// </summary>
        public CounterTheme Counter { get; init; }
    }
}
