namespace Cyriren.Platform.ViewStates;

internal class TextFieldState : BaseTextFieldState<TextFieldState>
{
    public override ViewStateComponent Component => ViewStateComponent.TextField;

    public string? Ending { get; set; }
    
    public TextFieldType Type { get; set; }
    
    protected override bool Equals(TextFieldState other)
    {
        // Type is compared before the base, and Ending after it. The result is the same in any
        // order, because all parts must match.
        return Type.Equals(other.Type)
               && base.Equals(other)
               && string.Equals(Ending, other.Ending, StringComparison.Ordinal);
    }
}
