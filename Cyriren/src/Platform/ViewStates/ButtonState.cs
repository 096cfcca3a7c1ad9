namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Button with a text label on top of the shared button fields.
/// </summary>
internal class ButtonState : BaseButtonState<ButtonState>
{
    public override ViewStateComponent Component => ViewStateComponent.Button;
    public string Text { get; set; }

    protected override bool Equals(ButtonState other)
    {
        return Text == other.Text && base.Equals(other);
    }
}
