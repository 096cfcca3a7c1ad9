/*
 * Base of every module command: the target module, the operation type and an untyped payload that
 * subclasses set.
 */
namespace Cyriren.Presentation.Platform.Modules;

internal abstract class BaseModuleCommand
{
    public abstract ModuleId ModuleId { get; }
    public abstract ModuleCommandType Type { get; }
    public object Payload { get; init; }
}
