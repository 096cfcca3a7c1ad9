/*
 * Describes a navigation bar view as its content state plus an optional variant and an opened
 * flag.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Platform.ViewStates;

internal class NavigationBarState : BaseContentState<NavigationBarState> {
    public override ViewStateComponent Component => ViewStateComponent.Navigation;

    public NavigationBarVariant? Variant { get; init; }
    public bool? Opened { get; init; }

    /// <summary>
    /// Two nulls count as equal, but null and false differ, so clearing Opened counts as a change.
    /// </summary>
    protected override bool Equals(NavigationBarState other) {
        return Opened.Equals(other.Opened)
            && Variant.Equals(other.Variant)
            && base.Equals(other);
    }
}
