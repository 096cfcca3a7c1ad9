namespace Cyriren.Presentation.Messages;

/// <summary>
/// Typed variant; it is a separate type from the untyped one.
/// </summary>
public class ModelUpdatedMessage<T>(T model)
{
    public T Model { get; } = model;
}

/// <summary>
/// Untyped variant for when the model type is known only at runtime.
/// </summary>
public class ModelUpdatedMessage(object model)
{
    public object Model { get; } = model;
}
