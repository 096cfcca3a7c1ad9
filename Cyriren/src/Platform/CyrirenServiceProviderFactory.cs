/*
 * Builds the dependency-injection container from the service collection as given, with scope and
 * build validation turned on only in development, and publishes each built provider to
 * GlobalServiceProvider.
 */
using Microsoft.Extensions.DependencyInjection;
using System;

namespace Cyriren.Platform
{
    class CyrirenServiceProviderFactory : IServiceProviderFactory<IServiceCollection>
    {
        private bool _isDevelopmentEnvironment;
        public CyrirenServiceProviderFactory(bool isDevelopmentEnvironment)
        {
            _isDevelopmentEnvironment = isDevelopmentEnvironment;
        }

        public IServiceCollection CreateBuilder(IServiceCollection services)
        {
            return services;
        }

        public IServiceProvider CreateServiceProvider(IServiceCollection services)
        {
            // With both flags on, a scoped service resolved from the root and a registration that
            // cannot be constructed fail early, at resolve or build time.
            var serviceProviderOptions = new ServiceProviderOptions() {
                ValidateScopes = _isDevelopmentEnvironment,
                ValidateOnBuild = _isDevelopmentEnvironment,
            };
            var serviceProvider = services.BuildServiceProvider(serviceProviderOptions);
            // The lambda closes over this provider instance, so the global accessor yields the
            // same container returned below.
            GlobalServiceProvider.SetProvider(() => serviceProvider);
            return serviceProvider;
        }
    }
}
