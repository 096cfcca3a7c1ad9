namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Rich-text editor. Throttle and Debounce are plain ints, so an unset one is 0 and compares equal
/// to an explicit 0.
/// </summary>
internal class RichTextEditorState : BaseViewState<RichTextEditorState>
{
    public override ViewStateComponent Component => ViewStateComponent.RichTextEditor;

    public string? Value { get; set; }

    public string? Label { get; set; }

    public bool Attention { get; set; }

    public int Throttle { get; set; }

    public int Debounce { get; set; }

    /// <summary>
    /// The value is compared ordinally, so any change in the markup, even whitespace, counts as a
    /// change.
    /// </summary>
    protected override bool Equals(RichTextEditorState other)
    {
        return string.Equals(Value, other.Value) &&
            string.Equals(Label, other.Label) &&
            Attention.Equals(other.Attention) &&
            Throttle.Equals(other.Throttle) &&
            Debounce.Equals(other.Debounce) &&
            base.Equals(other);
    }

    /// <summary>
    /// By default the editor reports only Change events. All instances share this array unless the
    /// property is replaced.
    /// </summary>
    public ViewStateEventType[] ExpectedEventTypes { get; set; } = _defaultExpectedEventTypes;

    private static readonly ViewStateEventType[] _defaultExpectedEventTypes =
    [
        ViewStateEventType.Change
    ];
}
