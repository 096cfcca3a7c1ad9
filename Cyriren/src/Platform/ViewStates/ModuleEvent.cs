/*
 * Holds one module event: its type, the module id and an untyped payload.
 */
namespace Cyriren.Platform.ViewStates;

[JsonConverter(typeof(JsonModuleEventConverter))]
internal class ModuleEvent
{
    public string Type { get; set; } = string.Empty;

    public string ModuleId { get; set; } = string.Empty;

    public object Payload { get; set; }

    /// <summary>
    /// Yields default when the payload is null or is not a T; no conversion is attempted.
    /// </summary>
    public T GetPayload<T>() => Payload is T typed ? typed : default;
}
