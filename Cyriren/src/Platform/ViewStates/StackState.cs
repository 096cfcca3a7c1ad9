/*
 * Content state for a stack layout with a gap string; equality adds an ordinal gap comparison to
 * the base check.
 */
namespace Cyriren.Platform.ViewStates;

internal class StackState : BaseContentState<StackState>
{
    public override ViewStateComponent Component => ViewStateComponent.Stack;

    public string Gap { get; init; }

    protected override bool Equals(StackState other) => Gap == other.Gap && base.Equals(other);
}
