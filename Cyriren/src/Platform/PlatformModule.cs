/*
 * Registers the state and view managers as singletons, so every resolution from one container
 * shares a single instance of each.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Cyriren.Platform
{
    internal class PlatformModule : Module
    {
        public override void ConfigureServices(IServiceCollection services)
        {
            services.AddSingleton<IStateManager, StateManager>();
            services.AddSingleton<IViewManager, ViewManager>();
        }
    }
}
