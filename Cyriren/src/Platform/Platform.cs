using Microsoft.Extensions.DependencyInjection;

namespace Cyriren.Platform;

/// <summary>
/// Builds the container from the modules' services and starts the modules.
/// </summary>
public abstract class Platform
{
	internal Platform()
	{
	}

	/// <summary>
	/// In development the container validates its registrations when built.
	/// </summary>
	internal bool IsDevelopmentEnvironment { get; init; }

	internal IServiceProvider Run(IEnumerable<Module> modules)
	{
		var moduleList = modules.ToList();
		var services = new ServiceCollection();

		foreach (var module in moduleList)
			module.ConfigureServices(services);

		var factory = new CyrirenServiceProviderFactory(IsDevelopmentEnvironment);
		var provider = factory.CreateServiceProvider(factory.CreateBuilder(services));
		Container.SetProvider(() => provider);

		foreach (var module in moduleList)
			module.Start();

		return provider;
	}
}
