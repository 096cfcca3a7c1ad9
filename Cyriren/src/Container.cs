/*
 * Static service locator: each lookup invokes the stored provider delegate. Until SetProvider
 * installs a real one, the default delegate throws, so no lookup can succeed before that call.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Cyriren;

static class Container
{
    /// <summary>
    /// Read on every access to Current, so replacing it affects all later lookups, including
    /// lookups that go through instances obtained earlier.
    /// </summary>
    static Func<IServiceProvider> _provider = DefaultProvider;

    public static IServiceProvider Current => _provider();

    public static void SetProvider(Func<IServiceProvider> serviceLocatorProvider)
    {
        _provider = serviceLocatorProvider ?? throw new ArgumentNullException("serviceLocatorProvider");
    }

    private static IServiceProvider DefaultProvider()
    {
        throw new Exception("Bootstrapper not runned yet. Call Bootstrapper.Run(...) to activate Container");
    }

    public static T GetInstance<T>() => Current.GetService<T>();

    public static bool HasEntry<T>() => Current.GetService<T>() != null;

    public static IEnumerable<T> GetAllInstances<T>() => Current.GetServices<T>();
}
