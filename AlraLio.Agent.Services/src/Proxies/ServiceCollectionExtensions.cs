/*
 * Registers the proxy query and the proxy HTTP and SOAP graph types, then the engine's SOAP and
 * HTTP services. The nested call runs AddEngineSoap first and passes its collection on to
 * AddEngineHttp.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.Proxies.Http;
using AlraLio.Agent.Services.Proxies.Soap;

namespace AlraLio.Agent.Services.Proxies
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddProxiesModule(this IServiceCollection services)
        {
            services.AddScoped<ProxiesQuery>();

            services.AddProxiesHttpModule()
                    .AddProxiesSoapModule();

            AlraLio.Engine.Http.ServiceCollectionExtensions.AddEngineHttp(AlraLio.Engine.Soap.ServiceCollectionExtensions.AddEngineSoap(services));

            return services;
        }
    }
}
