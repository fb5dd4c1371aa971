/*
 * Registers the graph project module with dependency injection, in this order: the export module,
 * the data loaders, the GraphQL input and output types, and the mutation and query classes.
 * Loaders are transient, so each resolution yields a new instance. Inputs, types, the mutation and
 * the query are singletons shared for the container's lifetime. The same collection is returned so
 * calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Host.Services.Activities.Project.DataLoader;
using AlraLio.Host.Services.Activities.Projects.Export;
using AlraLio.Host.Services.Activities.Projects.Inputs;
using AlraLio.Host.Services.Activities.Projects.Types;

namespace AlraLio.Host.Services.Activities.Projects
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddProjectsModule(this IServiceCollection services)
        {
            services.AddExportModule();
            
            services.AddTransient<IGraphProjectActivityLoader, GraphProjectActivityLoader>();
            // This open generic registration lets IGraphProjectEntityLoader<GraphProjectNode> and
            // IGraphProjectEntityLoader<GraphProjectResource>, used by the edge and garbage
            // collector types, both resolve to GraphProjectEntityLoader of that entity.
            services.AddTransient(typeof(IGraphProjectEntityLoader<>), typeof(GraphProjectEntityLoader<>));
            services.AddTransient<IGraphProjectNodeLoader, GraphProjectNodeLoader>();

            //Inputs
            services.AddSingleton<GraphProjectActivityInput>();
            services.AddSingleton<GraphProjectEdgeInput>();
            services.AddSingleton<GraphProjectNodeInput>();
            services.AddSingleton<GraphProjectResourceInput>();
            services.AddSingleton<GraphProjectGarbageCollectorResourceInput>();
            
            //Types
            services.AddSingleton<GraphProjectActivityType>();
            services.AddSingleton<GraphProjectEdgeType>();
            services.AddSingleton<GraphProjectNodeType>();
            services.AddSingleton<GraphProjectResourceType>();
            services.AddSingleton<GraphProjectGarbageCollectorResourceType>();
            
            //QueryAndMutations
            services.AddSingleton<GraphProjectActivityMutation>();
            services.AddSingleton<GraphProjectActivityQuery>();

            return services;
        }
    }
}
