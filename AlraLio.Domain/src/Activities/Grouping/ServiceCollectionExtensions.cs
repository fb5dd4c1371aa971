/*
 * Registers the grouping module's builders, serialization loader and validations in a dependency
 * injection container, and in a separate method its collection engine, so each method can be
 * called on its own; both return the same collection, so calls can be chained.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Activities.Grouping.Builders;
using AlraLio.Domain.Activities.Grouping.Engine;
using AlraLio.Domain.Activities.Grouping.Serialization;
using AlraLio.Domain.Activities.Grouping.Validations;
using AlraLio.Engine.Activities;

namespace AlraLio.Domain.Activities.Grouping
{
    static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddGroupingModule(this IServiceCollection services)
        {
            services.AddTransient<FilterActivityBuilder>();
            services.AddTransient<CollectionActivityBuilder>();
            services.AddTransient<CollectionActivitySerializationLoader>();

            // The three validations are singletons, so the repository injected into
            // CollectionMustNotHaveRecurrency is resolved once, when that instance is first built.
            services.AddSingleton<CollectionMustHaveOneItem>()
                .AddSingleton<CollectionMustNotHave2ItemsWithSameIndex>()
                .AddSingleton<CollectionMustNotHaveRecurrency>();

            return services;
        }

        internal static IServiceCollection AddGroupingModuleEngine(this IServiceCollection services)
        {
            // The engine is registered both as itself and as IActivityEngine of
            // CollectionActivity, each transient, so every resolution creates a new engine.
            services.AddTransient<CollectionActivityEngine>();
            services.AddTransient<IActivityEngine<Entities.CollectionActivity>, CollectionActivityEngine>();

            return services;
        }
    }
}
