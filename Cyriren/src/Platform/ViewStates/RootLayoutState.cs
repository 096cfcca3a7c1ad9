namespace Cyriren.Platform.ViewStates;

internal class RootLayoutState : BaseContentState<RootLayoutState>
{
    public override ViewStateComponent Component => ViewStateComponent.RootLayout;

    public string? Title { get; set; }

    public string Icon { get; set; }

    public Theme Theme { get; set; }

    /// <summary>
    /// Inherited content such as children is compared last, after the cheaper scalar fields.
    /// </summary>
    protected override bool Equals(RootLayoutState other)
    {
        // Title and Icon are compared ordinally, so a change in letter case alone still counts as
        // a new state. Theme goes through object.Equals, which allows either side to be null.
        return string.Equals(Title, other.Title, StringComparison.Ordinal)
               && string.Equals(Icon, other.Icon, StringComparison.Ordinal)
               && Equals(Theme, other.Theme)
               && base.Equals(other);
    }
}
