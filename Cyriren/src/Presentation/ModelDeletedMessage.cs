/*
 * Holds one model, typed by T or as a plain object, as a deleted-model message.
 */
namespace Cyriren.Presentation;

public class ModelDeletedMessage<T>
{
	public ModelDeletedMessage(T model)
	{
		Model = model;
	}

	public T Model { get; }
}

public class ModelDeletedMessage
{
	public ModelDeletedMessage(object model)
	{
		Model = model;
	}

	public object Model { get; }
}
