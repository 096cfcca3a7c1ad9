namespace Cyriren.Platform.ViewStates.Commands;

/// <summary>
/// Command aimed at a client module rather than a component; each subclass fixes its module.
/// </summary>
abstract class BaseModuleCommand : BaseViewStateCommand {
    public abstract ViewStateModule ModuleId { get; }
}
