/*
 * Loads plugin assemblies from streams into collectible load contexts, keeps one wrapper per
 * plugin ID, and builds a shared dependency-injection provider from every attached plugin.
 * AttachPlugin and DetachPlugin clear the cached provider, so the next GetCurrentServiceProvider
 * call rebuilds it: each plugin registers its services, the provider is built, and then plugins
 * not yet started are started. Nothing locks the dictionaries or the cached provider.
 */
using System.Reflection;
using System.Runtime.Loader;
using Microsoft.Extensions.DependencyInjection;

namespace Cyriren.Presentation;

internal sealed class PluginManager : IPluginManager
{
    /// <summary>
    /// Returns the cached provider without calling the factory until an attach or detach clears it.
    /// </summary>
    public ServiceProvider GetCurrentServiceProvider(Func<ServiceCollection> createServiceCollection)
    {
        if (_currentServiceProvider is not null)
        {
            return _currentServiceProvider;
        }

        var serviceCollection = createServiceCollection();

        // Регистрация зависимостей каждого плагина
        foreach (var plugin in _plugins.Values)
        {
            plugin.ConfigureServices(serviceCollection);
        }

        // All services must be registered before the build, and plugins start only after the
        // provider exists.
        _currentServiceProvider = serviceCollection.BuildServiceProvider();

        // Запуск всех плагинов которые еще не запущены
        foreach (var plugin in _plugins.Values)
        {
            // Plugins started by an earlier build are not restarted, but their services are
            // registered again into each new provider.
            if (!plugin.Started)
            {
                plugin.Start();
            }
        }

        return _currentServiceProvider;
    }

    public bool AttachPlugin(Guid id, Stream pluginAssembly, Stream pluginAssemblySymbols)
    {
        // Versions are counted per ID and survive a detach, so a first attach gives "{id}_v1" and
        // a reload gives "{id}_v2". A failed attach stores no number, so a retry reuses it.
        var version = _pluginVersionsMap.GetValueOrDefault(id) + 1;
        var pluginLoadContext = new PluginLoadContext($"{id}_v{version}");

        Assembly pluginAssemblyObject;

        try
        {
            // Loading happens before any detach, so an assembly that fails to load leaves the
            // current plugin for this ID attached.
            pluginAssemblyObject = pluginLoadContext.LoadFromStream(pluginAssembly, pluginAssemblySymbols);
        }
        catch (Exception exception)
        {
            Console.WriteLine($"Произошла ошибка при загрузке plugin сборки. PluginId={id}");
            Console.WriteLine(exception);
            return false;
        }

        if (_plugins.ContainsKey(id))
        {
            DetachPlugin(id);
        }

        var pluginType = pluginAssemblyObject
            .ExportedTypes
            .FirstOrDefault(x => x.GetInterfaces().Any(a => a == typeof(IPlugin)));

        // By this point any earlier plugin with this ID has already been detached, so returning
        // false here leaves no plugin for the ID.
        if (pluginType is null)
        {
            Console.WriteLine($"Не удалось найти ни одного публичного класса, реализующего интерфейс IPlugin. PluginId={id}");
            return false;
        }

        IPlugin pluginInstance;

        try
        {
            // The type needs a public parameterless constructor; a failure is logged and reported
            // as false.
            if (Activator.CreateInstance(pluginType) is not IPlugin instance)
            {
                throw new Exception("Не удалось активировать объект");
            }

            pluginInstance = instance;
        }
        catch (Exception exception)
        {
            Console.WriteLine($"Произошла ошибка при активации класса {pluginType}. PluginId={id}");
            Console.WriteLine(exception);
            return false;
        }

        _plugins[id] = new Plugin(pluginInstance, pluginLoadContext);
        _pluginVersionsMap[id] = version;
        _currentServiceProvider = null; // Сброс сервисного провайдера для регистрации служеб из новой плагин-сборки.

        return true;
    }

    public void DetachPlugin(Guid pluginId)
    {
        var plugin = _plugins.GetValueOrDefault(pluginId);
        if (plugin is null)
        {
            throw new ArgumentException($"Плагин с идентификатором '{pluginId}' не найден", nameof(pluginId));
        }

        plugin.Stop();
        _plugins.Remove(pluginId);
        _currentServiceProvider = null;

        // Принудительный сборщик мусора, чтобы выгрузить сборку
        GC.Collect();
        GC.WaitForPendingFinalizers();

        // Prints the full name of each loaded assembly whose name starts with "PluginModule",
        // which shows whether an unload took effect.
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            if (assembly.FullName is not null && assembly.FullName.StartsWith("PluginModule"))
            {
                Console.WriteLine(assembly.FullName);
            }
        }
    }

    private ServiceProvider? _currentServiceProvider;
    private readonly Dictionary<Guid, Plugin> _plugins = new();
    private readonly Dictionary<Guid, int> _pluginVersionsMap = new();

    private class PluginLoadContext : AssemblyLoadContext
    {
        public PluginLoadContext(string name) : base(name, isCollectible: true)
        {
        }

        /// <summary>
        /// Returning null lets the default context resolve dependencies, so plugins use the host's
        /// copies of shared assemblies.
        /// </summary>
        protected override Assembly? Load(AssemblyName assemblyName)
        {
            return null;
        }
    }

    private class Plugin : IPlugin
    {
        private IPlugin? _instance;
        private PluginLoadContext? _context;

        public bool Started { get; private set; }

        public Plugin(IPlugin instance, PluginLoadContext context)
        {
            _instance = instance;
            _context = context;
        }

        public void ConfigureServices(IServiceCollection services)
        {
            _instance?.ConfigureServices(services);
        }

        public void Start()
        {
            _instance?.Start();
            Started = true;
        }

        public void Stop()
        {
            // A plugin that was never started is left as it is and keeps its instance and context.
            if (!Started)
            {
                return;
            }

            _instance?.Stop();
            _instance = null;

            if (_context is null)
            {
                return;
            }

            // Clearing _context first leaves the wrapper with no strong reference that would keep
            // the context alive.
            var contextWeakRef = new WeakReference(_context);
            _context.Unloading += _context_Unloading;
            _context = null;

            if (contextWeakRef != null)
            {
                if (contextWeakRef.Target is PluginLoadContext pluginLoadContext)
                {
                    // Unload only starts unloading; it completes once nothing references the
                    // context or its assemblies.
                    pluginLoadContext.Unload();
                }
            }
        }

        private void _context_Unloading(AssemblyLoadContext obj)
        {
            Console.WriteLine("Assembly context unloaded");
        }
    }
}
