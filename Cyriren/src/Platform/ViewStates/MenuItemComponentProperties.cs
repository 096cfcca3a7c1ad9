namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Properties record for a menu item; the component kind is fixed to MenuItem.
/// </summary>
internal sealed record MenuItemComponentProperties : BaseComponentProperties
{
    public override ViewStateComponent Component => ViewStateComponent.MenuItem;

    public bool Readonly { get; init; }

    public bool Selected { get; init; }
}
