namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Shared input field fields; nullable flags keep unset apart from false.
/// </summary>
internal abstract class BaseFieldState<T> : BaseViewState<T> where T : BaseFieldState<T>
{
    public string Placeholder { get; set; }
    public string Label { get; set; }
    public bool Disabled { get; set; }
    public bool Readonly { get; set; }
    public bool Attention { get; set; }
    public FieldAttentionPlacement? AttentionPlacement { get; set; }
    public bool? SelfControlled { get; set; }
    public bool? Ghost { get; set; }
    public StatusIcon PrefixIcon { get; set; }
    public MessageVariant Message { get; set; }
    public bool HideClearAction { get; set; }
    public ColorVariant ColorVariant { get; set; }

    /// <summary>
    /// PrefixIcon and Message go through static Equals, so null on both sides counts as equal.
    /// </summary>
    protected override bool Equals(T other)
    {
        return Placeholder == other.Placeholder && Label == other.Label && Disabled.Equals(other.Disabled) &&
               Readonly.Equals(other.Readonly) && Attention.Equals(other.Attention) &&
               AttentionPlacement.Equals(other.AttentionPlacement) && SelfControlled.Equals(other.SelfControlled) &&
               Ghost.Equals(other.Ghost) && Equals(PrefixIcon, other.PrefixIcon) && Equals(Message, other.Message) &&
               HideClearAction.Equals(other.HideClearAction) &&
               ColorVariant.Equals(other.ColorVariant) && base.Equals(other);
    }
}
