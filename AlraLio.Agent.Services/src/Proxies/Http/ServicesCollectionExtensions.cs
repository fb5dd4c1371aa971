/*
 * Registers the HTTP response graph type per scope, so fields returning HTTP responses can resolve
 * it from the container.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.Proxies.Http.Type;

namespace AlraLio.Agent.Services.Proxies.Http
{
    internal static class ServicesCollectionExtensions
    {
        internal static IServiceCollection AddProxiesHttpModule(this IServiceCollection services)
        {
            services.AddScoped<HttpResponseType>();
            return services;
        }
    }
}
