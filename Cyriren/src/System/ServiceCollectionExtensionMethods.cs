/*
 * Registers a module as a singleton, then lets that module add its own services to the same
 * collection.
 */
using Microsoft.Extensions.DependencyInjection;
using Cyriren;

namespace System;

public static class ServiceCollectionExtensionMethods
{
    public static void AddModule( this IServiceCollection serviceCollection, Module module )
    {
        serviceCollection.AddSingleton( module );
        module.ConfigureServices( serviceCollection );
    }
}
