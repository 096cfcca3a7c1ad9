namespace Cyriren.Platform.ViewStates;

/// <summary>
/// State of an icon button; equality covers every field plus style.
/// </summary>
internal class ActionIconState : BaseViewState<ActionIconState>
{
    public override ViewStateComponent Component => ViewStateComponent.ActionIcon;
    public ViewId Icon { get; init; }
    public PaletteColorVariant ColorVariant { get; init; }
    public bool Disabled { get; init; }
    public int? Rotate { get; init; }
    public string Size { get; init; }

    /// <summary>
    /// Rotate compares as nullable, so null and 0 are different states.
    /// </summary>
    protected override bool Equals(ActionIconState other)
    {
        return Icon.Equals(other.Icon) && ColorVariant.Equals(other.ColorVariant) &&
               Disabled.Equals(other.Disabled) && Rotate.Equals(other.Rotate) && Size == other.Size && base.Equals(other);
    }
}
