using Cyriren.Presentation;
using Microsoft.Extensions.DependencyInjection;

namespace Cyriren.Tests.Plugin;

/// <summary>
/// Registers itself as its service; tells by its text how far the plugin manager took it.
/// </summary>
public sealed class TestPlugin : IPlugin
{
    private string _state = "attached";

    public void ConfigureServices(IServiceCollection services) => services.AddSingleton<IPlugin>(this);

    public void Start() => _state = "started";

    public void Stop() => _state = "stopped";

    public override string ToString() => _state;
}
