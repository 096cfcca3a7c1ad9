namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Shared button fields, including the attention marker and where it sits.
/// </summary>
internal abstract class BaseButtonState<T> : BaseViewState<T> where T : BaseButtonState<T>
{
    public PaletteColorVariant ColorVariant { get; set; }
    public ButtonVariant Variant { get; set; }
    public bool Disabled { get; set; }
    public bool Progress { get; set; }
    public bool Attention { get; set; }
    public ButtonAttentionPlacement AttentionPlacement { get; set; }
    public ButtonAttentionVariant? AttentionVariant { get; set; }
    public string AttentionFallbackColor { get; set; }

    /// <summary>
    /// AttentionPlacement uses static Equals because it is a class and may be null; the nullable
    /// AttentionVariant compares null as its own value.
    /// </summary>
    protected override bool Equals(T other)
    {
        return ColorVariant.Equals(other.ColorVariant) &&
               Variant.Equals(other.Variant) && Progress.Equals(other.Progress) &&
               Disabled.Equals(other.Disabled) && Attention.Equals(other.Attention)
               && Equals(AttentionPlacement, other.AttentionPlacement)
               && AttentionVariant.Equals(other.AttentionVariant) &&
               AttentionFallbackColor == other.AttentionFallbackColor && base.Equals(other);
    }
}
