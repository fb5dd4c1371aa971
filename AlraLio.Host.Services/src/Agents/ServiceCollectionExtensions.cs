/*
 * Registers the agent GraphQL types and the query and mutation roots as singletons. The instance
 * loader is registered as transient, so each resolution gets a new loader over the repository and
 * the DataLoader accessor.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Agents.Services;
using AlraLio.Host.Services.Agents.DataLoader;
using AlraLio.Host.Services.Agents.Type;

namespace AlraLio.Host.Services.Agents
{
    static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddAgentModule(this IServiceCollection services)
        {
            services
                .AddTransient<IAgentInstanceLoader, AgentInstanceLoader>()
                .AddSingleton<AgentsMutation>()
                .AddSingleton<AgentInstanceType>()
                .AddSingleton<PublishAgentInstanceInput>()
                .AddSingleton<PublishAgentInstanceType>()
                .AddSingleton<AgentsQuery>();

            return services;
        }
    }
}
