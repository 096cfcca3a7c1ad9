namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Read-only rich-text display.
/// </summary>
internal class RichTextViewerState : BaseViewState<RichTextViewerState>
{
    public override ViewStateComponent Component => ViewStateComponent.RichTextViewer;

    public string? Value { get; set; }

    /// <summary>
    /// An ordinal string comparison of the value, then the base state, decides equality.
    /// </summary>
    protected override bool Equals(RichTextViewerState other)
    {
        return string.Equals(Value, other.Value) && base.Equals(other);
    }
}
