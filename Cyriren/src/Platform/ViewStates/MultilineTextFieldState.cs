namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Multiline text field; all fields and comparison come from the base text field state.
/// </summary>
internal class MultilineTextFieldState : BaseTextFieldState<MultilineTextFieldState>
{
    public override ViewStateComponent Component => ViewStateComponent.MultilineTextField;
}
