/*
 * Registers the agent proxy services in dependency injection as transient, so each resolution gets
 * a new HTTP, SOAP or C# compile proxy instance.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.AgentProxy.Services;

namespace AlraLio.Host.Services.AgentProxy
{
    static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddAgentProxyModule(this IServiceCollection services)
        {
            services
            .AddTransient<IHttpProxyService, HttpProxyService>()
            .AddTransient<ISoapProxyService, SoapProxyService>()
            .AddTransient<ICSharpCompileService, CSharpCompileService>()
            ;

            return services;
        }
    }
}
