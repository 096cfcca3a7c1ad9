namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Properties record for a plate; the component kind is fixed to Plate.
/// </summary>
internal sealed record PlateComponentProperties : BaseComponentProperties
{
    public override ViewStateComponent Component => ViewStateComponent.Plate;

    public bool Readonly { get; init; }

    public bool Selected { get; init; }
}
