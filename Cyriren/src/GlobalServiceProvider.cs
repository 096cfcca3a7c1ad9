/*
 * Holds a replaceable factory for the application-wide IServiceProvider and resolves single or all
 * registrations through it. Until SetProvider is called, any access to Current throws.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Cyriren
{
	internal static class GlobalServiceProvider
	{
		private static Func<IServiceProvider> _provider = DefaultProvider;

		/// <summary>
		/// The factory is invoked on each access, so a replaced provider takes effect immediately.
		/// </summary>
		public static IServiceProvider Current => _provider();

		public static void SetProvider(Func<IServiceProvider> serviceLocatorProvider)
		{
			_provider = serviceLocatorProvider ?? throw new ArgumentNullException(nameof(serviceLocatorProvider));
		}

		private static IServiceProvider DefaultProvider()
		{
			throw new Exception("Bootstrapper not runned yet. Call Bootstrapper.Run(...) to activate Container");
		}

		public static T GetInstance<T>()
		{
			return Current.GetService<T>()!;
		}

		public static IEnumerable<T> GetAllInstances<T>()
		{
			return Current.GetServices<T>();
		}
	}
}
