namespace Cyriren.Platform.ViewStates;

internal class TagState : BaseViewState<TagState>
{
    public override ViewStateComponent Component => ViewStateComponent.Tag;

    public string? Text { get; init; }

    public int? Counter { get; set; }

    public TagBorder Border { get; set; }

    public Icon12Type? ActionIcon { get; set; }

    public Icon12Type? StatusIcon { get; set; }

    public TagVariant Variant { get; set; }

    public bool Active { get; set; }

    public bool Disabled { get; set; }

    public PaletteColorVariant? ColorVariant { get; set; }

    public PaletteColor? PaletteColor { get; set; }

    protected override bool Equals(TagState other)
    {
        // Every visual field takes part, so toggling Active or Disabled alone triggers a
        // re-render.
        return string.Equals(Text, other.Text, StringComparison.Ordinal)
               && Counter.Equals(other.Counter)
               && Border.Equals(other.Border)
               && ActionIcon.Equals(other.ActionIcon)
               && StatusIcon.Equals(other.StatusIcon)
               && Variant.Equals(other.Variant)
               && Active.Equals(other.Active)
               && Disabled.Equals(other.Disabled)
               && ColorVariant.Equals(other.ColorVariant)
               && Equals(PaletteColor, other.PaletteColor)
               && base.Equals(other);
    }
}
