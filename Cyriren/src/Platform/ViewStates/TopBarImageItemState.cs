/*
 * Describes one top bar image item, with its active flag, image source and background, and
 * compares two items field by field.
 */
namespace Cyriren.Platform.ViewStates;

internal class TopBarImageItemState : BaseViewState<TopBarImageItemState> {
    public override ViewStateComponent Component => ViewStateComponent.TopBarImageItem;

    /// <summary>
    /// Unlike the init-only states, these properties have public setters, so an item can change
    /// after construction.
    /// </summary>
    public bool Active { get; set; }
    public string? Src { get; set; }
    public string? Background { get; set; }

    /// <summary>
    /// A null Src matches only another null.
    /// </summary>
    protected override bool Equals(TopBarImageItemState other) {
        return string.Equals(Src, other.Src, StringComparison.Ordinal)
            && string.Equals(Background, other.Background, StringComparison.Ordinal)
            && Active.Equals(other.Active)
            && base.Equals(other);
    }
}
