/*
 * Base for modules that register services and may run startup work.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Cyriren
{
	public abstract class Module
	{
		public abstract void ConfigureServices(IServiceCollection services);

		public virtual void Start()
		{

		}
	}

	
}
