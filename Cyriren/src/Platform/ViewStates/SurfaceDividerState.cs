namespace Cyriren.Platform.ViewStates;

internal class SurfaceDividerState : BaseViewState<SurfaceDividerState>
{
    public override ViewStateComponent Component => ViewStateComponent.SurfaceDivider;

    public SurfaceDividerContainerBounds? ContainerBounds { get; set; }

    public bool Short { get; set; }

    protected override bool Equals(SurfaceDividerState other)
    {
        // A null ContainerBounds is equal only to another null.
        return ContainerBounds.Equals(other.ContainerBounds)
               && Short.Equals(other.Short)
               && base.Equals(other);
    }
}
