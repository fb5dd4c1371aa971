/*
 * Registers the core services in the dependency injection container. AddAlraLioCore chains every
 * module and returns the same collection. Builder discovery, the identity generator and event
 * subscriptions are singletons. The event bus is transient but shares the singleton subscriptions,
 * so subscriptions made through one bus are seen by every later one. Lazy<> is mapped to
 * LazyResolver<>, so any injected Lazy<T> resolves T only on first use.
 */
using System;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.Caching;
using AlraLio.Core.DependencyInjection;
using AlraLio.Core.Domain.Builders;
using AlraLio.Core.Domain.Factories;
using AlraLio.Core.Domain.Identity;
using AlraLio.Core.Domain.Services;
using AlraLio.Core.Domain.Validation;
using AlraLio.Core.Domain.Validators;
using AlraLio.Core.Events;
using AlraLio.Core.Lazy;
using AlraLio.Core.Serialization;
using IServiceCollection = Microsoft.Extensions.DependencyInjection.IServiceCollection;
using AlraLio.Core.BackgroundJobs;

namespace AlraLio.Core
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Adiciona as dependências necessárias para todos os serviços do core.
        /// </summary>
        /// <param name="services">The services.</param>
        public static IServiceCollection AddAlraLioCore(this IServiceCollection services) {
            return services
                .AddBackgroundJobsModule()
                .AddCaching()
                .AddCoreSerialization()
                .AddDependencyInjectionModule()
                .AddDomain()
                .AddEvents()
                .AddLazy()
                .AddUnitOfWork();
        }

        public static IServiceCollection AddCoreSerialization(this IServiceCollection services) {
            services.AddTransient<IJsonSerializer, NewtonsoftJsonSerializer>();
            return services;
        }

        #region Private Methods

        private static IServiceCollection AddDomain(
            this IServiceCollection services
        ) {
            services.AddTransient<IBuilderServices, LazyBuilderServices>();
            services.AddTransient(typeof(IEntityBuilderServices<>), typeof(LazyEntityBuilderServices<>));
            services.AddTransient(typeof(IFactory<,>), typeof(Factory<,>));
            // The factory runs once on first resolution, and every consumer shares that one
            // generator.
            services.AddSingleton<IIdentityGen>(sp => SnowflakeIdentityGen.New());
            services.AddTransient(typeof(IManagerServices<,>), typeof(LazyManagerServices<,>));
            services.AddTransient(typeof(IManager<,>), typeof(Manager<,>));

            services.AddTransient<IObjectCloner, ObjectCloner>();
            services.AddTransient<IBuilderSetFactory, BuilderSetFactory>();
            // Singleton, though its map is static and shared anyway.
            services.AddSingleton<IBuilderDiscovery, BuilderDiscovery>();

            services.AddTransient<IValidationRunner, ValidationRunner>();

            services.AddTransient<IMailAddressValidator, MailAddressValidator>();

            // AddHttpClient registers IHttpClientFactory for consumers that need HTTP clients.
            services.AddHttpClient();
            return services;
        }

        private static IServiceCollection AddEvents(this IServiceCollection services) {
            // Must be a singleton: the transient EventBus instances only share subscriptions
            // through it.
            services.AddSingleton<EventsSubscriptions>();
            services.AddTransient<IEventBus, EventBus>();

            return services;

        }

        private static IServiceCollection AddLazy(this IServiceCollection services) {
            // Open generic mapping: asking for Lazy<IFoo> yields LazyResolver<IFoo>, which
            // resolves IFoo when Value is first read.
            services.AddTransient(typeof(Lazy<>), typeof(LazyResolver<>));
            return services;
        }

        private static IServiceCollection AddUnitOfWork(this IServiceCollection services) {
            return services;
        }

        private static IServiceCollection AddCaching(this IServiceCollection services) {
            // One InMemoryCache<> class serves three lifetimes. The interface a consumer asks for
            // decides whether it gets a new cache, one per scope or one per provider.
            services.AddTransient(typeof(ITransientCache<>), typeof(InMemoryCache<>));
            services.AddScoped(typeof(IScopedCache<>), typeof(InMemoryCache<>));
            services.AddSingleton(typeof(ISingletonCache<>), typeof(InMemoryCache<>));

            return services;
        }

        #endregion
    }
}
