/*
 * Binds view objects to element objects by starting controllers made from the registered factories
 * that match the pair's runtime types, and stops those controllers again on unbind. Matching
 * factory lists are cached per type pair, live bindings are kept per view, and a bound Element
 * also lists its views in BindedViews. An Element passed as its own view takes a separate path: no
 * Binding is stored for it, and unbinding it calls its Finish. While a view is being bound or
 * unbound, a nested Bind or Unbind call for that same view does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Cyriren.Utils;
using Cyriren.Presentation.Elements;
using Cyriren.Presentation.Elements.Internal;

namespace Cyriren.Presentation.Bindings
{
	internal class BindingManager : IBindingManager
	{
		readonly List<IBindingControllerFactory> _controllerFactories;

		/// <summary>
		/// Equals compares each field in place, so (A, B) and (B, A) stay distinct even though the
		/// XOR hash gives them the same value.
		/// </summary>
		struct Key
		{
			public readonly Type ViewType;
			public readonly Type ElementType;

			public Key(Type viewType, Type elementType)
			{
				this.ViewType = viewType;
				this.ElementType = elementType;
			}

			public override bool Equals(object obj)
			{
				var other = (Key) obj;

				return other.ElementType.Equals(this.ElementType) && other.ViewType.Equals(this.ViewType);
			}

			override public int GetHashCode()
			{
				return this.ElementType.GetHashCode() ^ this.ViewType.GetHashCode();
			}

			override public string ToString()
			{
				return StringExtentionMethods.FormatWith("View: '{0}'; Element: '{1}'", this.ViewType, this.ElementType);
			}
		}

		/// <summary>
		/// A list is computed on the first lookup for a type pair and reused from then on, so a
		/// filter registered or changed later does not affect pairs already seen.
		/// </summary>
		readonly Dictionary<Key, List<IBindingControllerFactory>> _factoryMap;

		readonly Dictionary<object, Binding> _bindings;
		readonly HashSet<object> _inbindingProcess = new HashSet<object>();

		public BindingManager()
		{
			var prioritySolver = Service<IPrioritySolver>.GetInstance();
			// Factories are sorted once here, so controllers start in priority order and finish in
			// the reverse order.
			_controllerFactories = prioritySolver.Sort(Service<IBindingControllerFactory>.GetAllInstances()).ToList();
			_factoryMap = new Dictionary<Key, List<IBindingControllerFactory>>();
			_bindings = new Dictionary<object, Binding>();
		}

		#region IBindingManager implementation

		public void Bind(object view, object element)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// When view and element differ, binding again to the same element does nothing, while
			// binding to a different element throws until the view is unbound.
			var bindedElement = this.GetBindedElement(view);
			if (view != element)
			{
				if (bindedElement == element)
				{
					return;
				}
				else if (bindedElement != null)
				{
					throw new ArgumentException(StringExtentionMethods.FormatWith("View already binded to {0}", bindedElement), "view");
				}
			}

			if (_inbindingProcess.Contains(view))
			{
				return;
			}

			try
			{
				_inbindingProcess.Add(view);

				var viewType = view.GetType();
				var elementType = element.GetType();


				// Select is lazy, so each controller is created only when the private Bind
				// enumerates it.
				var controllers = this.GetFactories(viewType, elementType).Select(x => x.CreateController());

				Bind(view, element, controllers);
			}
			finally
			{
				// Removing the view in finally means a throwing controller cannot leave the view
				// marked as in progress, which would make every later Bind or Unbind for it do
				// nothing.
				_inbindingProcess.Remove(view);
			}
		}

		void Bind(object view, object element, IEnumerable<IController> controllers)
		{
			// An element bound to itself only has its controllers started, with the element on
			// both sides and their Start results ignored; nothing is stored for it.
			if (view is IElement && view == element)
			{
				foreach (var item in controllers)
				{
					item.Start(element, element);
				}

				return;
			}

			var binding = new Binding();

			_bindings[view] = binding;

			binding.Bind(view, element, controllers);

			var asElement = element as Element;
			// The element records its views here so that UnbindAllViewsFromElement can find them.
			if (asElement != null && element != view)
			{
				asElement.BindedViews.Add(view);
			}
		}

		public void Unbind(object view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			if (_inbindingProcess.Contains(view))
			{
				return;
			}

			try
			{
				_inbindingProcess.Add(view);

				// An Element used as its own view is finished directly and never looked up in
				// _bindings.
				var asElement = view as Element;
				if (asElement != null)
				{
					asElement.Finish();
					return;
				}

				var binding = _bindings.GetOrDefault(view);

				if (binding == null)
				{
					return;
				}

				var element = binding.Element;

				// Controllers are finished before the entry is removed and the element forgets the
				// view.
				binding.Unbind();
				_bindings.Remove(view);

				var asElement2 = element as Element;
				if (asElement2 != null)
				{
					asElement2.BindedViews.Remove(view);
				}
			}
			finally
			{
				_inbindingProcess.Remove(view);
			}
		}

		public object GetBindedElement(object view)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			// An Element counts as bound to itself only once it is Initialized; any other view is
			// looked up in _bindings.
			var asElement = view as Element;
			if (asElement != null)
			{
				if (asElement.Initialized)
				{
					return view;
				}
				else
				{
					return null;
				}
			}

			var binding = _bindings.GetOrDefault(view);
			return binding == null ? null : binding.Element;
		}

		IEnumerable<IBindingControllerFactory> GetFactories(Type viewType, Type elementType)
		{
			var key = new Key(viewType, elementType);
			IControllersFilter filter = null;
			if (Container.HasEntry<IControllersFilter>())
			{
				filter = Service<IControllersFilter>.GetInstance();
			}

			List<IBindingControllerFactory> result = _factoryMap.GetOrDefault(key);
			if (result == null)
			{
				result = _factoryMap.GetOrDefault(key);
				if (result == null)
				{
					result = _controllerFactories.Where(factory => IsValidFactory(factory, viewType, elementType, filter)).ToList();

					_factoryMap[key] = result;
				}
			}

			return result;
		}

		bool IsValidFactory(IBindingControllerFactory factory, Type viewType, Type elementType, IControllersFilter filter)
		{
			// A factory matches when the runtime types are assignable to its declared ones; for
			// example, a factory declared for Element matches any Element subclass.
			// A factory with no view type binds the element alone, never a view.
			if (factory.ViewType == null ||
			    !factory.ViewType.GetTypeInfo().IsAssignableFrom(viewType.GetTypeInfo()) ||
			    !factory.ElementType.GetTypeInfo().IsAssignableFrom(elementType.GetTypeInfo()))
			{
				return false;
			}

			if (filter == null)
			{
				return true;
			}

			// Controllers marked with RequiredControllerAttribute are kept whatever the filter
			// says.
			var attr = factory.ControllerType.GetTypeInfo().GetCustomAttribute<RequiredControllerAttribute>();

			if (attr != null)
			{
				return true;
			}

			return !filter.Skip(factory.ControllerType, viewType, elementType);
		}

		public System.Type[] GetBindingControllerTypes(object view, object element)
		{
			if (view == null)
			{
				throw new ArgumentNullException("view");
			}

			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			var viewType = view.GetType();
			var elementType = element.GetType();

			// Reads the same cached factory list as Bind but creates no controllers.
			var controllers = this.GetFactories(viewType, elementType).Select(x => x.ControllerType);

			return controllers.ToArray();
		}

		public void UnbindAllViewsFromElement(object element)
		{
			var e = element as Element;
			if (e == null)
			{
				return;
			}

			// A snapshot is needed because Unbind removes each view from BindedViews during the
			// loop.
			foreach (var view in e.BindedViews.ToArray())
			{
				this.Unbind(view);
			}
		}
		#endregion

		class Binding : IBinding
		{
			/// <summary>
			/// Stays null until Bind receives controllers and is reset to null by Unbind, so a
			/// second Unbind does nothing.
			/// </summary>
			List<IController> _controllers;

			public void Bind(object view, object element, IEnumerable<IController> controllers)
			{
				this.View = view;
				this.Element = element;

				if (controllers != null)
				{
					_controllers = new List<IController>();

					foreach (var controller in controllers)
					{
						// A controller whose Start returns false is dropped and will never be
						// finished.
						if (controller.Start(view, element))
						{
							_controllers.Add(controller);
						}
					}
				}
			}

			public void Unbind()
			{
				if (_controllers == null)
				{
					return;
				}

				// All controllers finish in reverse bind order.
				for (int i = _controllers.Count - 1; i >= 0; i--)
				{
					_controllers[i].Finish();
				}

				_controllers = null;
			}

			public object View
			{
				get;
				private set;
			}

			public object Element
			{
				get;
				private set;
			}

			public override string ToString()
			{
				return string.Format("[Binding: View={0}, Element={1}]", this.View, this.Element);
			}
		}
	}
}
