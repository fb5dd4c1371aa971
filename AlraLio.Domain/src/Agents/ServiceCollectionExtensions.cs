/*
 * Registers the agent module's services with the dependency injection container and returns the
 * same collection so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Agents.Builders;
using AlraLio.Domain.Agents.Services;

namespace AlraLio.Domain.Agents
{
    static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddAgentsModule(this IServiceCollection services)
        {
            services.AddTransient<AgentInstanceBuilder>();

            // One cache instance is shared by every transient resolver, so a stored endpoint
            // outlives each resolver that wrote it.
            services.AddSingleton<IAgentEndpointCache, AgentEndpointCache>();
            services.AddSingleton<IAgentInstanceManager, AgentInstanceManager>();
            services.AddTransient<IAgentConnectionStatusResolver, AgentConnectionStatusResolver>();
            services.AddSingleton<IAgentInstanceSettingsManager, AgentInstanceSettingsManager>();

            return services;
        }

    }
}
