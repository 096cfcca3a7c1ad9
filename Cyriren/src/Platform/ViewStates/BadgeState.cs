namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Badge state; Soft variant and Md size are the defaults.
/// </summary>
internal class BadgeState : BaseViewState<BadgeState>
{
    public override ViewStateComponent Component => ViewStateComponent.Badge;
    public string Text { get; set; }
    public BadgeVariant Variant { get; set; } = BadgeVariant.Soft;
    public BadgeSize Size { get; set; } = BadgeSize.Md;
    public PaletteColorVariant ColorVariant { get; set; }

    /// <summary>
    /// All display fields take part, so a default change alone counts as a difference.
    /// </summary>
    protected override bool Equals(BadgeState other)
    {
        return Text == other.Text && Variant == other.Variant &&
               Size == other.Size && ColorVariant == other.ColorVariant && base.Equals(other);
    }
}
