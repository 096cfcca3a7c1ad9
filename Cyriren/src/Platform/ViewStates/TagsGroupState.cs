namespace Cyriren.Platform.ViewStates;

/// <summary>
/// This state is just a container for the <see cref="BaseContentState{TState}.Children"/>.
/// </summary>
internal class TagsGroupState : BaseContentState<TagsGroupState>
{
    /// <summary>
    /// Equality comes entirely from the base content state.
    /// </summary>
    public override ViewStateComponent Component => ViewStateComponent.TagsGroup;
}
