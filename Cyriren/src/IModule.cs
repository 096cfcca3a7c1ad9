/*
 * Module contract: adds services to the DI collection, then gets start and finish calls with a
 * root element.
 */
using Microsoft.Extensions.DependencyInjection;
using Cyriren.Presentation.Elements;

namespace Cyriren
{
    public interface IModule
    {
        void ConfigureServices(IServiceCollection services);

        void Start(IRootElement element);

        void Finish(IRootElement element);
    }
}
