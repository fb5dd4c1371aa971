using Microsoft.Extensions.DependencyInjection;
using AlraLio.AgentApi.Credentials;
using AlraLio.AgentApi.Proxy;
using AlraLio.AgentApi.Rm;

namespace AlraLio.AgentApi
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// The clients hold no state (each call is handed its connection), so one instance serves all.
        /// </summary>
        public static IServiceCollection AddAgentApi(this IServiceCollection services) => services
            .AddSingleton<IRmApi, RmApi>()
            .AddSingleton<IProxyApi, ProxyApi>()
            .AddSingleton<ICredentialTestApi, CredentialTestApi>();
    }
}
