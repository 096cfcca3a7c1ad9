namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Checkbox with label, description and message; Checked may be null, held apart from false.
/// </summary>
internal class CheckboxState : BaseViewState<CheckboxState>
{
    public override ViewStateComponent Component => ViewStateComponent.Checkbox;
    public string Label { get; init; }
    public CheckboxLabelPlacement LabelPlacement { get; init; }
    public string Description { get; init; }
    public bool? Checked { get; init; }
    public bool Disabled { get; init; }
    public bool NoWrapText { get; init; }
    public MessageVariant Message { get; init; }
    public TypographyColorVariant? TextColorVariant { get; init; }

    /// <summary>
    /// Message compares through static Equals, so it may be null on either side.
    /// </summary>
    protected override bool Equals(CheckboxState other)
    {
        return Label == other.Label && Description == other.Description && Checked.Equals(other.Checked)
               && LabelPlacement.Equals(other.LabelPlacement) && Disabled.Equals(other.Disabled)
               && NoWrapText.Equals(other.NoWrapText) && Equals(Message, other.Message)
               && TextColorVariant.Equals(other.TextColorVariant) && base.Equals(other);
    }
}
