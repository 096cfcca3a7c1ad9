namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Centred layout with a background set by variant or explicit colour.
/// </summary>
internal class CentredContentLayoutState : BaseContentState<CentredContentLayoutState>
{
    public override ViewStateComponent Component => ViewStateComponent.CentredContentLayout;
    public CentredContentBackgroundColorVariant? BackgroundColorVariant { get; set; }
    public string BackgroundColor { get; set; }

    protected override bool Equals(CentredContentLayoutState other)
    {
        return BackgroundColorVariant.Equals(other.BackgroundColorVariant) && BackgroundColor == other.BackgroundColor &&
               base.Equals(other);
    }
}
