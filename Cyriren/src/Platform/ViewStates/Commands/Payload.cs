namespace Cyriren.Platform.ViewStates.Commands;

/// <summary>
/// Payload of a command that carries a single value, written to JSON as { "value": ... }.
/// </summary>
internal class Payload<T>
{
    public Payload(T value)
    {
        Value = value;
    }

    public T Value { get; }
}
