/*
 * Registers the presentation layer's shared services as singletons in the dependency container.
 * The priority solver and the in-process message bus come from factories, and the state, view and
 * command managers are registered by type. The controller factory map and AddAssemblyControllers
 * follow.
 */
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Cyriren.Messaging;
using Cyriren.Platform;
using Cyriren.Presentation.Bindings;
using Cyriren.Utils;

namespace Cyriren.Presentation;

class PresentationModule : Module
{
    public override void ConfigureServices(IServiceCollection services)
    {
        services.AddSingleton<IPrioritySolver>(x => new PrioritySolver());
        services.AddSingleton<IMessageBus>(x => new LocalInMemoryMessageBus());
        services.AddSingleton<IStateManager, StateManager>();
        services.AddSingleton<IViewManager, ViewManager>();
        services.AddSingleton<ICommandManager, CommandManager>();
        services.AddSingleton<ControllersFactoryMap>();
        services.AddAssemblyControllers();
    }
}
