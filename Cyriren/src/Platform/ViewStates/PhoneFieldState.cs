namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Phone input field with formatting, mask and input-rate options.
/// </summary>
internal class PhoneFieldState : BaseViewState<PhoneFieldState>
{
    public override ViewStateComponent Component => ViewStateComponent.PhoneField;

    public string? Value { get; set; }

    public string? Placeholder { get; set; }

    public bool Autofocus { get; set; }

    public string? Label { get; set; }

    public bool Disabled { get; set; }

    public bool Attention { get; set; }

    public FieldAttentionPlacement AttentionPlacement { get; set; }

    /// <summary>
    /// Throttle and debounce are nullable; null differs from any set value when states are
    /// compared.
    /// </summary>
    public int? Throttle { get; set; }

    public int? Debounce { get; set; }

    public bool Ghost { get; set; }

    public string? Prefix { get; set; }

    public int? MaxLength { get; set; }

    public string? Format { get; set; }

    public string? Mask { get; set; }

    public string? PatternChar { get; set; }

    /// <summary>
    /// Every listed property must match, then the base state, for the field to count as unchanged.
    /// </summary>
    protected override bool Equals(PhoneFieldState other)
    {
        return string.Equals(Value, other.Value) &&
            string.Equals(Placeholder, other.Placeholder) &&
            Autofocus.Equals(other.Autofocus) &&
            string.Equals(Label, other.Label) &&
            Disabled.Equals(other.Disabled) &&
            Attention.Equals(other.Attention) &&
            AttentionPlacement.Equals(other.AttentionPlacement) &&
            Throttle.Equals(other.Throttle) &&
            Debounce.Equals(other.Debounce) &&
            Ghost == other.Ghost &&
            MaxLength.Equals(other.MaxLength) &&
            string.Equals(Format, other.Format) &&
            string.Equals(Mask, other.Mask) &&
            string.Equals(PatternChar, other.PatternChar) &&
            base.Equals(other);
    }

    /// <summary>
    /// All instances share one default event array unless this property is replaced.
    /// </summary>
    public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;

    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.Change,
        ViewStateEventType.Blur,
        ViewStateEventType.Focus,
        ViewStateEventType.KeyDown
    ];
}
