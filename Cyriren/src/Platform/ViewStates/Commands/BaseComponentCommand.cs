namespace Cyriren.Platform.ViewStates.Commands;

/// <summary>
/// Command aimed at one client component, identified by its view id.
/// </summary>
abstract class BaseComponentCommand : BaseViewStateCommand {
    public ViewId ComponentId { get; init; }
}
