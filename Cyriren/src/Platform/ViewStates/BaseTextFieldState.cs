namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Text input fields, with Throttle and Debounce as plain integers defaulting to zero.
/// </summary>
internal abstract class BaseTextFieldState<T> : BaseFieldState<T> where T : BaseTextFieldState<T>
{
    public string Value { get; set; }
    public bool Autofocus { get; set; }
    public string TestRegExp { get; set; }
    public int Throttle { get; set; }
    public int Debounce { get; set; }
    public int? MaxLength { get; set; }
    public string PrefixText { get; set; }

    /// <summary>
    /// ExpectedEventTypes is left out of equality, so changing it alone does not mark the state
    /// changed.
    /// </summary>
    protected override bool Equals(T other)
    {
        return Value == other.Value && Autofocus.Equals(other.Autofocus) && TestRegExp == other.TestRegExp
               && Throttle.Equals(other.Throttle) && Debounce.Equals(other.Debounce) && MaxLength.Equals(other.MaxLength)
               && PrefixText == other.PrefixText && base.Equals(other);
    }

    /// <summary>
    /// A single shared array; any state that edits it in place changes the default for every
    /// instance.
    /// </summary>
    private static readonly ViewStateEventType[] _defaultExpectedEventTypes = [
        ViewStateEventType.Change,
        ViewStateEventType.Blur,
        ViewStateEventType.Focus,
        ViewStateEventType.KeyDown
    ];

    public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;
}
