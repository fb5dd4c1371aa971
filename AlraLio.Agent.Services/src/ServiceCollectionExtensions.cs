using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.Activities;
using AlraLio.Agent.Services.MIddlewares;
using AlraLio.Agent.Services.Playback;
using AlraLio.Agent.Services.Rm;
using AlraLio.Agent.Services.Proxies;
using AlraLio.Domain;
using AlraLio.Providers.GraphQL;
using AlraLio.Providers.GraphQL.Middlewares;
using AlraLio.Providers.GraphQL.Mapper;
using AlraLio.Agent.Services.Credentials;
using GraphQL;
using GraphQL.Types;

namespace AlraLio.Agent.Services;

public static class ServiceCollectionExtensions
{
    /// <summary>
    /// Registers everything the agent endpoint needs. Module registrations are chained, so each
    /// extension must return the same collection.
    /// </summary>
    public static IServiceCollection AddAgentServices(this IServiceCollection services)
    {
        services.AddMemoryCache();
        services.AddAllMappers();

        services
            .AddGraphQLProvider()
            .AddDomainAll()
            .AddDomainAllEngines();

        services
            .AddCredentialsModule()
            .AddPlaybackModule()
            .AddProxiesModule()
            .AddActivitiesModule()
			.AddRmModule();

        // Root types are scoped, so each scope gets its own instances.
        services.AddScoped<ApiQuery>();
        services.AddScoped<ApiMutation>();
        
		services.AddSingleton<IGraphQLMiddlewareCollection, AgentGraphQLMIddlewareCollection>();

		// A new schema is built on every resolution. A graph type joins only one schema, so graph
		// types are always built anew through ActivatorUtilities (registered or not, singletons
		// included), with their dependencies from the container; other types come from the container.
		services.AddTransient<ISchema>(sp =>
		{
			var schema = new ApiSchema(new FuncServiceProvider(type =>
			{
				return typeof(IGraphType).IsAssignableFrom(type) ? ActivatorUtilities.CreateInstance(sp, type) : sp.GetService(type);
			}));

			return schema;
		});

		return services;
    }
}
