namespace Cyriren.Platform.ViewStates.Commands;

/// <summary>
/// Base of commands sent to the client; the type tells the client how to read the payload.
/// </summary>
abstract class BaseViewStateCommand {
    public abstract Presentation.Platform.ViewStates.Commands.ViewStateCommandType Type { get; }

    public object Payload { get; init; }
}
