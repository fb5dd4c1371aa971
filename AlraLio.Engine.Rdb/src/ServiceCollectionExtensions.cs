/*
 * Registers the engine's RDB managers and comparer as transient services, so each resolution
 * yields a new instance.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Engine.Rdb.Internal;

namespace AlraLio.Engine.Rdb
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// Adiciona os serviços necessarios para instanciar providers
        /// </summary>
        public static IServiceCollection AddEngineRdb(this IServiceCollection services)
        {
            // The concrete SqlServerManager and OracleManager are registered under their own
            // types, so they can be resolved directly, apart from the IRdbManager mapping.
            services
                .AddTransient<IRdbManager, RdbManager>()
                .AddTransient<IRdbComparer, RdbComparer>()

                .AddTransient<SqlServerManager>()
                .AddTransient<OracleManager>();

            return services;
        }
    }
}
