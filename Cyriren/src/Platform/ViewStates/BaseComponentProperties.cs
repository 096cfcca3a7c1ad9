namespace Cyriren.Platform.ViewStates;

/// <summary>
/// Record base that exposes which component a property set belongs to.
/// </summary>
internal abstract record BaseComponentProperties
{
    public abstract ViewStateComponent Component { get; }
}
