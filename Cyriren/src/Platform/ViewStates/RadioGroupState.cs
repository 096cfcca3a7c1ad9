namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Radio group: the selected value, the layout direction and the options.
/// </summary>
internal class RadioGroupState : BaseViewState<RadioGroupState>
{
    public override ViewStateComponent Component => ViewStateComponent.RadioGroup;

    public RadioGroupItem[] Items { get; set; } = default!;

    public RadioGroupDirection Direction { get; set; }

    public string? Value { get; set; }

    /// <summary>
    /// Items are compared in order, so reordering the same options counts as a change.
    /// </summary>
    protected override bool Equals(RadioGroupState other)
    {
        return string.Equals(Value, other.Value, StringComparison.InvariantCulture) &&
            Direction.Equals(other.Direction) &&
            Items.SequenceEqual(other.Items) &&
            base.Equals(other);
    }
}
