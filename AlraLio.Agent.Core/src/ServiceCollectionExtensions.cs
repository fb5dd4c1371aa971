/*
 * Wires up the agent core: the GraphQL engine, the playback module, a null user context, a
 * transient publisher job and a singleton context resolver. The resolver holds no state of its own
 * and reads the static context on each call.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Core.Agents;
using AlraLio.Agent.Core.Playback;
using AlraLio.Engine.GraphQL;
using AlraLio.Domain.Agents.Services;
using AlraLio.Domain.Identity.Services;
using AlraLio.Abstractions.Patterns;

namespace AlraLio.Agent.Core
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddAgentCore(this IServiceCollection services)
        {
            services.AddEngineGraphQL();
            services.AddPlaybackModule();

            // Every scope gets the same shared NullUserContext instance.
            services.AddScoped<IUserContext>(sp => Singleton<NullUserContext>.Instance);

            services
                .AddTransient<IAgentInstancePublisherJob, AgentInstancePublisherJob>()
                .AddSingleton<IAgentInstanceContext, AgentInstanceContextResolver>();


            return services;
        }
    }
}
