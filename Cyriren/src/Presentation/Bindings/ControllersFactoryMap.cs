/*
 * Selects the binding controller factories that apply to a view and element pair, keeping the
 * order given by the priority solver. The matching list is computed once per pair of runtime types
 * and stored in _factoryMap. BuildControllers then asks each matching factory for a new
 * controller.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cyriren.Platform;
using Cyriren.Presentation.Elements;
using Cyriren.Utils;

namespace Cyriren.Presentation.Bindings;

internal class ControllersFactoryMap
{
    /// <summary>
    /// Sorted once in the constructor; the filter in GetFactories keeps this order.
    /// </summary>
    private readonly List<IBindingControllerFactory> _controllerFactories;
    private readonly Dictionary<Key, List<IBindingControllerFactory>> _factoryMap = new Dictionary<Key, List<IBindingControllerFactory>>();

    public ControllersFactoryMap(IEnumerable<IBindingControllerFactory> allFactories, IPrioritySolver prioritySolver)
    {
        _controllerFactories = prioritySolver.Sort(allFactories).ToList();
    }

    public IEnumerable<IController> BuildControllers(object view, object? element)
    {
        // A null view is allowed and matches only factories without a view type; element must not
        // be null, since its runtime type is read.
        Type? viewType = view?.GetType();
        Type elementType = element!.GetType();

        // Select is deferred, so each enumeration of the result calls CreateController again and
        // yields new controllers.
        return GetFactories(viewType, elementType).Select(x => x.CreateController());
    }

    public IEnumerable<IBindingControllerFactory> GetBindingControllerFactories(object view, object? element)
    {
        Type? viewType = view?.GetType();
        Type elementType = element!.GetType();
        return GetFactories(viewType, elementType);
    }

    private IEnumerable<IBindingControllerFactory> GetFactories(Type? viewType, Type elementType)
    {
        Key key = new Key(viewType, elementType);
        // The key uses runtime types, so all instances of the same view and element types share
        // one filtered list.
        return _factoryMap.GetOrAdd(key, (x) => _controllerFactories.Where((factory) => CheckFactory(factory, viewType, elementType)).ToList());
    }

    /// <summary>
    /// Static cache of whether a controller type carries IgnoreAttribute, shared by every map.
    /// </summary>
    private static readonly Dictionary<Type, bool> _ignoreMap = new Dictionary<Type, bool>();
    private bool CheckFactory(IBindingControllerFactory factory, Type? viewType, Type elementType)
    {
        // Example: a factory for a base element type also matches every derived element type.
        if (!factory.ElementType.GetTypeInfo().IsAssignableFrom(elementType.GetTypeInfo()))
            return false;

        if (_ignoreMap.GetOrAdd(factory.ControllerType, x => x.GetTypeInfo().GetCustomAttribute<IgnoreAttribute>() != null))
            return false;

        // A factory without a view type matches only calls without a view, and a factory with one
        // never matches a call without a view.
        if (viewType == null && factory.ViewType == null)
            return true;

        if (viewType == null || factory.ViewType == null)
            return false;

        if (!factory.ViewType.GetTypeInfo().IsAssignableFrom(viewType.GetTypeInfo()))
            return false;

        return true;
    }

    private struct Key
    {
        public readonly Type? ViewType;
        public readonly Type ElementType;
        
        public Key(Type? viewType, Type elementType)
        {
            this.ViewType = viewType;
            this.ElementType = elementType;
        }

        public override bool Equals(object? obj)
        {
            Key otherKey = (Key)obj!;

            if (!otherKey.ElementType.Equals(ElementType))
                return false;

            if (ViewType == null && otherKey.ViewType == null)
                return true;

            if (ViewType == null || otherKey.ViewType == null)
                return false;

            return otherKey.ViewType.Equals(ViewType);
        }

        public override int GetHashCode()
        {
            // XOR of both type hashes, with a fixed constant used in place of the view hash when
            // the view type is null.
            return this.ElementType.GetHashCode() ^ (this.ViewType?.GetHashCode() ?? 39587634);
        }

        public override string ToString()
        {
            return $"View: '{(ViewType?.ToString() ?? String.Empty)}'; Element: '{ElementType.ToString()}'";
        }
    }
}
