namespace Cyriren.Presentation.Messages;

/// <summary>
/// Untyped variant for when the model type is known only at runtime.
/// </summary>
public class ModelCreatedMessage(object model)
{
    public object Model { get; } = model;
}

/// <summary>
/// Typed variant; it is a separate type from the untyped one.
/// </summary>
public class ModelCreatedMessage<T>(T model)
{
    public T Model { get; } = model;
}
