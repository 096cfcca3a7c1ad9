namespace Cyriren.Presentation.Components.Text;

internal class TextWithParticlesState : BaseViewState<TextWithParticlesState>
{
    public override ViewStateComponent Component => ViewStateComponent.TextWithParticles;

    public object? As { get; init; }

    public string? Text { get; init; }

    public string? Description { get; init; }

    public MessageVariant? Message { get; init; }

    public bool? NowrapText { get; init; }
    
    public List<ViewId>? FadingSuffix { get; set; }

    public List<ViewId>? Prefix { get; set; }

    public List<ViewId>? Suffix { get; set; }
    
    protected override bool Equals(TextWithParticlesState other)
    {
        // The three particle lists are compared with ListEqual, not by reference.
        return string.Equals(Text, other.Text, StringComparison.Ordinal)
               && string.Equals(Description, other.Description, StringComparison.Ordinal)
               && Equals(Message, other.Message)
               && NowrapText.Equals(other.NowrapText)
               && FadingSuffix.ListEqual(other.FadingSuffix)
               && Prefix.ListEqual(other.Prefix)
               && Suffix.ListEqual(other.Suffix)
               && Equals(As, other.As)
               && base.Equals(other);
    }
}
