/*
 * Registers the service accessor for the dependency-injection module.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Core.DependencyInjection;

namespace AlraLio.Core.DependencyInjection
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddDependencyInjectionModule(this IServiceCollection services)
        {
            // Transient, so each resolution gets a new accessor wrapping the provider it was
            // resolved from.
            services.AddTransient<IServiceAccessor, DefaultServiceAccessor>();
            return services;
        }
    }
}
