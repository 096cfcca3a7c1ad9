/*
 * Registers binding controllers with dependency injection. Each controller type is added as
 * transient, alongside a transient factory wrapper that reports its view and element types and
 * resolves fresh controllers from the provider.
 */
using System.ComponentModel;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Cyriren.Presentation.Bindings;
using Cyriren.Utils;

namespace System
{
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static class CompositionExtensionMethods
	{
		public static void AddController(this IServiceCollection batch, Type controllerType)
		{
			batch.AddTransient(controllerType);
			// Each call adds another IBindingControllerFactory registration, so resolving them all
			// gives one factory per controller.
			batch.AddTransient((IServiceProvider sp) => CreateControllerFactory(controllerType, sp));
		}

		private static IBindingControllerFactory CreateControllerFactory(Type implType, IServiceProvider serviceProvider)
		{
			if (implType.IsGenericTypeDefinition) throw new NotSupportedException();
			// When the lookup does not give two type arguments of IBindingController<,>, both
			// types fall back to Object.
			var args = implType.GetGenericArguments(typeof(IBindingController<,>));

			if (args.Length == 2) return new ControllerFactoryWrapper(implType, args[0], args[1], serviceProvider);
			else return new ControllerFactoryWrapper(implType, typeof(Object), typeof(Object), serviceProvider);
		}

		private class ControllerFactoryWrapper : IBindingControllerFactory, IPrioritizedObject
		{
			private readonly IServiceProvider _serviceProvider;
			private readonly Lazy<IPriority> _priority;

			public Type ControllerType { get; }
			public Type ViewType { get; }
			public Type ElementType { get; }

			public IController CreateController()
			{
				return (IController)_serviceProvider.GetRequiredService(ControllerType);
			}

			public ControllerFactoryWrapper(Type controllerType, Type viewType, Type elementType, IServiceProvider serviceProvider)
			{
				ControllerType = controllerType;
				ElementType = elementType;
				// A controller implementing IBindingController<X, X> gets a null ViewType and
				// ElementType X.
				ViewType = viewType == elementType ? null : viewType;
				_serviceProvider = serviceProvider;
				// Priority is computed from the controller type on first access and then cached.
				_priority = new Lazy<IPriority>(() => PrioritySolver.GetTypePriority(ControllerType));
			}

			public IPriority Priority => _priority.Value;

			public override string ToString()
			{
				return $"[Controller: Type={ControllerType}]";
			}
		}
	}
}
