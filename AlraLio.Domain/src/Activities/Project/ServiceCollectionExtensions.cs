/*
 * Registers the graph project module in the dependency injection container. AddProjectsModule
 * covers the builders, the garbage-collection iterator, service and engine searcher, the event
 * handlers, the serialization loader and the validations. AddProjectsModuleEngines covers the
 * activity engine and the per-resource garbage-collector engines. Both methods return the same
 * collection so calls can be chained. The engine searcher resolves
 * IResourceGarbageCollectorEngine<T> types, and the shown code registers those only in
 * AddProjectsModuleEngines, so both methods must be applied to the same collection for the
 * searcher to find them.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.Project.Builders;
using AlraLio.Domain.Activities.Project.Engine;
using AlraLio.Domain.Activities.Project.Entities;
using AlraLio.Domain.Activities.Project.Events;
using AlraLio.Domain.Activities.Project.Iterators;
using AlraLio.Domain.Activities.Project.Serialization;
using AlraLio.Domain.Activities.Project.Services;
using AlraLio.Domain.Activities.Project.Validations;
using AlraLio.Engine.Activities;
using AlraLio.Engine.Applications;
using AlraLio.Engine.Http;
using AlraLio.Engine.IO;
using AlraLio.Engine.Rdb;
using AlraLio.Engine.Resources.Contracts;
using AlraLio.Engine.Rm;
using AlraLio.Engine.Soap;
using AlraLio.Engine.WinForms;

namespace AlraLio.Domain.Activities.Project
{
    internal static class ServiceCollectionExtensions
    {
        /// <summary>
        /// The engine searcher and the four validations are singletons, so one instance serves
        /// every resolution. The other types are transient, so each resolution gets a new instance.
        /// OnActivityDeletedCheckUsedByGraphProjectNode&lt;&gt; is registered as an open generic,
        /// which lets the container close it for whatever type argument is requested.
        /// </summary>
        internal static IServiceCollection AddProjectsModule(this IServiceCollection services)
        {
            return services
                .AddTransient<GraphProjectActivityBuilder>()
                .AddTransient<GraphProjectEdgeBuilder>()
                .AddTransient<GraphProjectNodeBuilder>()
                .AddTransient<GraphProjectResourceBuilder>()
                .AddTransient<GraphProjectGarbageCollectorResourceBuilder>()
                .AddTransient<IGraphProjectResourcesGarbageCollectorIterator, GraphProjectResourcesGarbageCollectorIterator>()
                .AddSingleton<IGarbageCollectionResourceEngineSearcher, GarbageCollectionResourceEngineSearcher>()
                .AddTransient<IGraphProjectGarbageCollectorService, GraphProjectGarbageCollectorService>()
                .AddTransient(typeof(OnActivityDeletedCheckUsedByGraphProjectNode<>))
                .AddTransient<OnGraphProjectActivitiesChangedUpdateProvidedResources>()
                .AddTransient<GraphProjectActivitySerializationLoader>()
                .AddSingleton<GraphProjectActivityShouldNotHaveProjectRecurrency>()
                .AddSingleton<GraphProjectShouldHaveOneNodeOrMore>()
                .AddSingleton<GraphProjectShouldHaveARootNode>()
                .AddSingleton<GraphProjectEdgesFlowValidation>();
        }

        /// <summary>
        /// GraphProjectActivityEngine is registered twice, once under its own type and once as
        /// IActivityEngine&lt;GraphProjectActivity&gt;, so it can be resolved either way. Each
        /// garbage-collector engine is keyed by the resource contract it handles, and these keys
        /// are the exact closed types the engine searcher builds.
        /// </summary>
        internal static IServiceCollection AddProjectsModuleEngines(this IServiceCollection services)
        {
            return services
                .AddTransient<GraphProjectActivityEngine>()
                .AddTransient<IActivityEngine<GraphProjectActivity>, GraphProjectActivityEngine>()
                .AddTransient<IResourceGarbageCollectorEngine<IProcessResource>, ProcessResourceGarbageCollectorEngine>()
                .AddTransient<IResourceGarbageCollectorEngine<IDefaultDbResource>, DefaultDbGarbageCollectorEngine>()
                .AddTransient<IResourceGarbageCollectorEngine<IAliasResource>, AliasResourceGarbageCollectorEngine>()
                .AddTransient<IResourceGarbageCollectorEngine<IRdbRestoredDatabaseResource>, RdbRestoredDatabaseResourceGarbageCollectorEngine>();
        }
    }
}
