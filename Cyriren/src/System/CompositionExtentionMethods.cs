/*
 * Registers controllers with the dependency-injection container as singleton
 * IBindingControllerFactory entries. A controller can be given by type and resolved from the
 * service provider on each request, given by a factory delegate, or found by scanning the calling
 * assembly for non-abstract IController types. Each factory takes the two type arguments of the
 * controller's IBindingController<,> implementation as its view and element types, using object
 * for both when there is none. It also exposes a priority that PrioritySolver computes from the
 * controller type.
 */
using Microsoft.Extensions.DependencyInjection;
using Cyriren.Presentation.Bindings;
using Cyriren.Utils;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace System;

[EditorBrowsable( EditorBrowsableState.Never )]
public static class CompositionExtentionMethods
{
    public static void AddController( this IServiceCollection batch, Type controllerType )
    {
        // The transient registration means each CreateController call on the matching factory
        // resolves a fresh instance, with its constructor dependencies injected.
        batch.AddTransient( controllerType );
        // The factory is built when the singleton is first resolved, so an open generic controller
        // type throws NotSupportedException at that point, not here.
        batch.AddSingleton<IBindingControllerFactory>( sp => CreateControllerFactoryWrapper( controllerType, sp ) );
    }

    public static void AddController<T>( this IServiceCollection batch, Func<T> controllerFactory )
        where T : IController
    {
        // The type arguments come from the static type T, not from the runtime type the delegate
        // returns.
        batch.AddSingleton<IBindingControllerFactory>( CreateControllerFactoryWrapper( controllerFactory ) );
    }

    public static void AddAssemblyControllersViaReflection( this IServiceCollection services, params Type[] excludedControllers )
    {
        TypeInfo controllerInterfaceTypeInfo = typeof( IController ).GetTypeInfo();

        // GetCallingAssembly is the assembly whose code called this method, so the scan covers the
        // caller's types, not this library's. Interfaces are abstract, so they are filtered out as
        // well.
        IEnumerable<TypeInfo> controllerTypes = Assembly
            .GetCallingAssembly()
            .DefinedTypes.Where( x => controllerInterfaceTypeInfo.IsAssignableFrom( x ) )
            .Where( x => x.IsAbstract == false );

        if( excludedControllers.IsNullOrEmpty() == false )
        {
            TypeInfo[] excludedControllerTypes = excludedControllers.Select( x => x.GetTypeInfo() ).ToArray();
            controllerTypes = controllerTypes.Except( excludedControllerTypes );
        }

        controllerTypes
            .Select( x => x.AsType() )
            .ForEach( c =>
            {
                // The compiled delegate calls the parameterless constructor directly, so these
                // controllers bypass the container; Expression.New throws if a type has no such
                // constructor.
                Func<IController> controllerFactory = Expression.Lambda<Func<IController>>( Expression.New( c ) ).Compile();
                services.AddController( c, controllerFactory );
            } );
    }

    private static void AddController( this IServiceCollection services, Type controllerType, Func<IController> controllerFactory )
    {
        Type[] genericArgyments = controllerType.GetGenericArguments( typeof( IBindingController<,> ) );
        ControllerFactoryWrapper wrapper;

        // A controller without IBindingController<,> gets object for both types, which the wrapper
        // constructor turns into a null ViewType.
        if( genericArgyments.Length == 2 )
        {
            wrapper = new ControllerFactoryWrapper( controllerType, genericArgyments[ 0 ], genericArgyments[ 1 ], controllerFactory );
        }
        else
        {
            wrapper = new ControllerFactoryWrapper( controllerType, typeof( object ), typeof( object ), controllerFactory );
        }

        services.AddSingleton<IBindingControllerFactory>( wrapper );
    }

    private static ControllerFactoryWrapper CreateControllerFactoryWrapper<T>( Func<T> controllerFactory )
        where T : IController
    {
        Type t = typeof( T );
        var genericArgyments = t.GetGenericArguments( typeof( IBindingController<,> ) );

        if( genericArgyments.Length == 2 )
        {
            return new ControllerFactoryWrapper( t, genericArgyments[ 0 ], genericArgyments[ 1 ], () => controllerFactory() );
        }
        return new ControllerFactoryWrapper( t, typeof( object ), typeof( object ), () => controllerFactory() );
    }

    private static IBindingControllerFactory CreateControllerFactoryWrapper( Type implType, IServiceProvider serviceProvider )
    {
        if( implType.IsGenericTypeDefinition )
            throw new NotSupportedException();

        var genericArgyments = implType.GetGenericArguments( typeof( IBindingController<,> ) );

        if( genericArgyments.Length == 2 )
        {
            return new ControllerFactoryWrapper2( implType, genericArgyments[ 0 ], genericArgyments[ 1 ], serviceProvider );
        }
        return new ControllerFactoryWrapper2( implType, typeof( object ), typeof( object ), serviceProvider );
    }

    private class ControllerFactoryWrapper : IBindingControllerFactory, IPrioritizedObject
    {
        private readonly Func<IController> _createController;

        public Type ControllerType { get; }
        public Type ViewType { get; }
        public Type ElementType { get; }

        public ControllerFactoryWrapper( Type controllerType, Type viewType, Type elementType, Func<IController> factory )
        {
            this.ControllerType = controllerType;
            this.ElementType = elementType;
            // ViewType is null whenever the view and element types are equal; for example, object
            // and object give a null ViewType and an ElementType of object.
            this.ViewType = viewType == elementType ? default : viewType;
            _createController = factory;
        }

        public IController CreateController()
        {
            return _createController();
        }

        /// <summary>
        /// The priority is recomputed on every read, unlike the cached value in
        /// ControllerFactoryWrapper2.
        /// </summary>
        public IPriority Priority => PrioritySolver.GetTypePriority( this.ControllerType );

        public override string ToString()
        {
            return $"[Controller: Type={this.ControllerType}]";
        }
    }

    private class ControllerFactoryWrapper2 : IBindingControllerFactory, IPrioritizedObject
    {
        private readonly IServiceProvider _serviceProvider;
        private readonly Lazy<IPriority> _priority;

        public Type ControllerType { get; }
        public Type ViewType { get; }
        public Type ElementType { get; }

        public IController CreateController()
        {
            // Resolves through the provider on every call, so the instance lifetime follows the
            // container registration for ControllerType.
            return (IController)_serviceProvider.GetService( this.ControllerType );
        }
        public ControllerFactoryWrapper2( Type controllerType, Type viewType, Type elementType, IServiceProvider serviceProvider )
        {
            this.ControllerType = controllerType;
            this.ElementType = elementType;
            this.ViewType = viewType == elementType ? default : viewType;
            _serviceProvider = serviceProvider;
            // The priority is computed once, on first read, and then reused.
            _priority = new Lazy<IPriority>( () => PrioritySolver.GetTypePriority( this.ControllerType ) );
        }

        public IPriority Priority => _priority.Value;

        public override string ToString()
        {
            return $"[Controller: Type={this.ControllerType}]";
        }
    }
}
