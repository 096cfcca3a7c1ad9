/*
 * State for an image item in the top navigation: an image source, an optional background color
 * variant and an active flag, all settable after construction.
 */
namespace Cyriren.Platform.ViewStates;

internal class TopNavigationImageItemState : BaseViewState<TopNavigationImageItemState>
{
    public override ViewStateComponent Component => ViewStateComponent.TopNavigationImageItem;

    public bool Active { get; set; }

    public string Src { get; set; }

    public ComponentColorVariant? Background { get; set; }

    /// <summary>
    /// Src compares ordinally, so a null source equals only another null; background, active flag
    /// and base state must also match.
    /// </summary>
    protected override bool Equals(TopNavigationImageItemState other) =>
        string.Equals(Src, other.Src, StringComparison.Ordinal) &&
        Background.Equals(other.Background) &&
        Active.Equals(other.Active) &&
        base.Equals(other);
}
