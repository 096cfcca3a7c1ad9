/*
 * Holds one model, typed by T or as a plain object, as an updated-model message.
 */
namespace Cyriren.Presentation;

public class ModelUpdatedMessage<T>
{
	public ModelUpdatedMessage(T model)
	{
		Model = model;
	}

	public T Model { get; }
}

public class ModelUpdatedMessage
{
	public ModelUpdatedMessage(object model)
	{
		Model = model;
	}

	public object Model { get; }
}
