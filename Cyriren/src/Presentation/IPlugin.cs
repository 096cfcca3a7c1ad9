using Microsoft.Extensions.DependencyInjection;

namespace Cyriren.Presentation;

/// <summary>
/// A plugin that gets added to the application after startup
/// </summary>
public interface IPlugin
{
    /// <summary>
    /// Registers the plugin's services. Stop is the counterpart of Start.
    /// </summary>
    void ConfigureServices(IServiceCollection services);

    /// <summary>
    /// Start plugin
    /// </summary>
    void Start();

    /// <summary>
    /// Stop plugin
    /// </summary>
    void Stop();
}
