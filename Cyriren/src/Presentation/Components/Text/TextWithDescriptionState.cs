namespace Cyriren.Presentation.Components.Text;

internal class TextWithDescriptionState : BaseViewState<TextWithDescriptionState>
{
    public override ViewStateComponent Component => ViewStateComponent.TextWithDescription;

    public object? As { get; init; }

    public string? Text { get; init; }

    public string? Description { get; init; }

    public MessageVariant? Message { get; init; }

    public bool? NowrapText { get; init; }

    protected override bool Equals(TextWithDescriptionState other)
    {
        // The fields Text, Message, NowrapText and As match TextState, with Description compared
        // ordinally as well.
        return string.Equals(Text, other.Text, StringComparison.Ordinal)
               && string.Equals(Description, other.Description, StringComparison.Ordinal)
               && Equals(Message, other.Message)
               && NowrapText.Equals(other.NowrapText)
               && Equals(As, other.As)
               && base.Equals(other);
    }
}
