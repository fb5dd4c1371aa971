/*
 * Registers the SOAP message input type and the SOAP response graph type per scope, so the proxy
 * fields can resolve them from the container.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.Proxies.Soap.Input;
using AlraLio.Agent.Services.Proxies.Soap.Type;

namespace AlraLio.Agent.Services.Proxies.Soap
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddProxiesSoapModule(this IServiceCollection services)
        {
            services.AddScoped<SoapRequestMessageInput>();
            services.AddScoped < HttpSoapResponseType>();
            return services;
        }
    }
}
