/*
 * Spreads notice of a model's creation, update or deletion over the message bus to two kinds of
 * listener: those holding objects derived from the model, and generic listeners for the model's
 * type. Registered converters map a model to other objects, and Convert follows them recursively.
 * FireUpdated and FireDeleted publish one private message per object reached, which
 * SubscribeOnUpdate and SubscribeOnDelete match by equality. Then each Fire method publishes a
 * plain message and one closed over the model's runtime type, built through reflection and cached
 * per type.
 */
using System;
using System.Collections.Generic;
using Cyriren.Messaging;
using Cyriren.Presentation.Messages;

namespace Cyriren.Presentation;

public static class ModelManager
{
    /// <summary>
    /// The entries are untyped so that converters for different type pairs can share one list, and
    /// they are tried in registration order.
    /// </summary>
    static readonly List<IConverter> _converters = new();

    public static void RegisterModelConverter<SOURCE, TARGET>(Func<SOURCE, TARGET> convertDelegate)
    {
        if (convertDelegate is null) throw new ArgumentNullException(nameof(convertDelegate));

        _converters.Add(new Converter<SOURCE, TARGET>(convertDelegate));
    }

    /// <summary>
    /// Yields the model itself first, then, depth first, each non-null conversion followed by that
    /// conversion's own conversions. With converters from A to B and from B to C, an A yields A, B,
    /// C.
    /// </summary>
    static IEnumerable<object> Convert(object model)
    {
        yield return model;

        foreach (var converter in _converters)
        {
            var converted = converter.Convert(model);

            if (converted is not null)
            {
                foreach (var c in Convert(converted))
                {
                    yield return c;
                }
            }
        }
    }

    class Converter<SOURCE, TARGET> : IConverter
    {
        private readonly Func<SOURCE, TARGET> _convertDelegate;

        public Converter(Func<SOURCE, TARGET> convertDelegate)
        {
            _convertDelegate = convertDelegate;
        }

        public object? Convert(object? source)
        {
            // A null source, a source of another type, or a delegate that returns null all come
            // back as null, which Convert treats as no conversion.
            if (source is null) return null;

            if (source is SOURCE original)
            {
                return _convertDelegate(original);
            }

            return null;
        }
    }

    class ModelObjectUpdatedMessage
    {
        public object? OldModel { get; set; }

        public object? NewModel { get; set; }

        public object? ConvertedModel { get; set; }
    }

    class ModelObjectDeletedMessage
    {
        public object? Model { get; set; }

        public object? ConvertedModel { get; set; }
    }

    /// <summary>
    /// A subscriber passes the object it holds, which may be a converted form. It is called when an
    /// update's conversion chain produces an equal object, and it receives its own object and that
    /// new one.
    /// </summary>
    internal static ISubscribtionToken SubscribeOnUpdate(object model, Action<object?, object?> updatedDelegate)
    {
        return MessageBus.SubscribeOn<ModelObjectUpdatedMessage>(x =>
        {
            if (Equals(x.ConvertedModel, model))
            {
                updatedDelegate(model, x.ConvertedModel);
            }
        });
    }

    internal static ISubscribtionToken SubscribeOnDelete(object model, Action<object?> deletedDelegate)
    {
        return MessageBus.SubscribeOn<ModelObjectDeletedMessage>(x =>
        {
            if (Equals(x.ConvertedModel, model))
            {
                deletedDelegate(model);
            }
        });
    }

    internal static void Unsubscribe(ISubscribtionToken token)
    {
        MessageBus.Unsubscribe(token);
    }

    /// <summary>
    /// newModel must not be null, because its runtime type picks the generic message. A null
    /// oldModel marks a creation; anything else marks an update.
    /// </summary>
    internal static void FireUpdated(object? oldModel, object? newModel)
    {
        foreach (var item in Convert(newModel!))
        {
            MessageBus.Publish(new ModelObjectUpdatedMessage
            {
                OldModel = oldModel,
                NewModel = newModel,
                ConvertedModel = item
            });
        }

        if (oldModel == null)
        {
            MessageBus.Publish(new ModelCreatedMessage(newModel!));

            // The generic message is closed over the runtime type, not over T: publishing a Foo
            // through a method with T as object still sends ModelCreatedMessage<Foo>.
            MessageBus.Publish(_modelCreatedMessageBuildersMap
                .GetOrAdd(newModel!.GetType(), type =>
                {
                    var messageType = typeof(ModelCreatedMessage<>).MakeGenericType(type);
                    // This assumes the generic message has a public constructor that takes exactly
                    // that type.
                    var constructor = messageType.GetConstructor([type])!;

                    return (x) => constructor.Invoke([x]);
                })(newModel!));
        }
        else
        {
            MessageBus.Publish(new ModelUpdatedMessage(newModel!));

            MessageBus.Publish(_modelUpdatedMessageBuildersMap
                .GetOrAdd(newModel!.GetType(), type =>
                {
                    var messageType = typeof(ModelUpdatedMessage<>).MakeGenericType(type);
                    var constructor = messageType.GetConstructor([type])!;

                    return (x) => constructor.Invoke([x]);
                })(newModel!));
        }
    }

    internal static void FireDeleted(object model)
    {
        foreach (var item in Convert(model))
        {
            MessageBus.Publish(new ModelObjectDeletedMessage
            {
                Model = model,
                ConvertedModel = item
            });
        }

        MessageBus.Publish(new ModelDeletedMessage(model));

        MessageBus.Publish(_modelDeletedMessageBuildersMap
            .GetOrAdd(model.GetType(), type =>
            {
                var messageType = typeof(ModelDeletedMessage<>).MakeGenericType(type);
                var constructor = messageType.GetConstructor([type])!;

                return (x) => constructor.Invoke([x]);
            })(model));
    }

    /// <summary>
    /// Each map caches one constructor-invoking delegate per runtime type, so the reflection lookup
    /// runs once per type for each message kind.
    /// </summary>
    static Dictionary<Type, Func<object, object>> _modelCreatedMessageBuildersMap = new Dictionary<Type, Func<object, object>>();
    static Dictionary<Type, Func<object, object>> _modelUpdatedMessageBuildersMap = new Dictionary<Type, Func<object, object>>();
    static Dictionary<Type, Func<object, object>> _modelDeletedMessageBuildersMap = new Dictionary<Type, Func<object, object>>();

    public static void PublishModelDeleted<T>(T model)
    {
        ModelManager.FireDeleted(model!);
    }

    public static void PublishModelUpdated<T>(T oldModel, T newModel)
    {
        ModelManager.FireUpdated(oldModel, newModel);
    }

    /// <summary>
    /// Passing the model as both old and new means a non-null model always takes the update branch.
    /// </summary>
    public static void PublishModelUpdated<T>(T model)
    {
        ModelManager.FireUpdated(model, model);
    }

    interface IConverter
    {
        object? Convert(object? source);
    }
}
