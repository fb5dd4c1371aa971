/*
 * Registers the dashboard services and GraphQL types with the container. The health checker and
 * DashboardModuleQuery are singletons, so one load flag is shared by every query. The manager is
 * transient, but the singleton query receives one manager when it is constructed and keeps that
 * instance.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Dashboards.Services;
using AlraLio.Host.Services.Dashboards.Services;
using AlraLio.Host.Services.Dashboards.Types;

namespace AlraLio.Host.Services.Dashboards
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddDashboardsModule(this IServiceCollection services)
        {
            
            services.AddTransient<IQualityDashboardManager, QualityDashboardManager>();
            services.AddTransient<IQualityDashboardMemoryCache, QualityDashboardMemoryCache>();
            services.AddSingleton<IQualityDashboardHealthChecker, QualityDashboardHealthChecker>();

            services.AddSingleton<ExecutionsResultType>();
            services.AddSingleton<GraphProjectExecutionType>();
            services.AddSingleton<QualityDashboardType>();
            services.AddSingleton<QualityGroupType>();

            services.AddSingleton<DashboardModuleQuery>();

            return services;
        }
    }
}
