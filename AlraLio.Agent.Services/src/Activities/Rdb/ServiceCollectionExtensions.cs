/*
 * Registers the mock result type and the getMock query as singletons; RdbCompareMockType also
 * needs an IRdbComparer available in the container.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Agent.Services.Activities.Rdb.Types;

namespace AlraLio.Agent.Services.Activities.Rdb
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddRdbModule(this IServiceCollection services)
        {
            services.AddSingleton<RdbCompareMockType>();
            services.AddSingleton<RdbModuleQuery>();
            return services;
        }
    }
}
