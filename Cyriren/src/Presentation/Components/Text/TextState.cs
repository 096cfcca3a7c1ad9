namespace Cyriren.Presentation.Components.Text;

internal class TextState : BaseViewState<TextState>
{
    public override ViewStateComponent Component => ViewStateComponent.Text;

    public object? As { get; init; }

    public string? Text { get; init; }

    public MessageVariant? Message { get; init; }

    public bool? NowrapText { get; init; }
    
    protected override bool Equals(TextState other)
    {
        // As is compared with object.Equals, so a reference type counts as equal only if its own
        // Equals says so. Two nulls are equal.
        return string.Equals(Text, other.Text, StringComparison.Ordinal) && Equals(Message, other.Message)
                                                                          && NowrapText.Equals(other.NowrapText)
                                                                          && Equals(As, other.As)
                                                                          && base.Equals(other);
    }
}
