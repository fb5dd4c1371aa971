/*
 * Adds the collection and filter grouping types to the container: inputs, outputs, queries and
 * mutations. All of them are singletons except the collection item loader, which is transient.
 */
using Microsoft.Extensions.DependencyInjection;

using AlraLio.Host.Services.Activities.Grouping.DataLoader;
using AlraLio.Host.Services.Activities.Grouping.Inputs;
using AlraLio.Host.Services.Activities.Grouping.Types;

namespace AlraLio.Host.Services.Activities.Grouping
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddGroupingModule(this IServiceCollection services)
        {
            // CollectionActivityType is a singleton, so the transient loader it receives is
            // created once and then reused. Per-request batching still works because the loader
            // reads _dataLoader.Context on every call rather than at construction.
            services.AddTransient<ICollectionActivityLoader, CollectionActivityLoader>();

            services.AddSingleton<CollectionActivityInput>();
            services.AddSingleton<CollectionItemInput>();
            services.AddSingleton<FilterActivityInput>();
            services.AddSingleton<FilterActivityParametersInput>();

            services.AddSingleton<CollectionActivityType>();
            services.AddSingleton<CollectionItemType>();
            services.AddSingleton<FilterActivityType>();
            services.AddSingleton<FilterActivityParametersType>();

            services.AddSingleton<CollectionActivityMutation>();
            services.AddSingleton<CollectionActivityQuery>();

            services.AddSingleton<FilterActivityMutation>();
            services.AddSingleton<FilterActivityQuery>();

            return services;
        }

    }
}
