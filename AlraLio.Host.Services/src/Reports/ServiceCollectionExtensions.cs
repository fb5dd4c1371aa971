/*
 * Registers the reports module with the service container: a transient execution fetcher, plus
 * singleton instances of the export graph type, the query and the mutation.
 */
using GraphQL.Utilities;
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Services.Reports;
using AlraLio.Host.Services.Reports.Fetchers;
using AlraLio.Host.Services.Reports.Types;
using AlraLio.Host.Services.Schedules;

namespace AlraLio.Host.Services.Reports
{
    internal static class ServiceCollectionExtensions
    {
        internal static IServiceCollection AddReportsModule(this IServiceCollection services)
        {
            services.AddTransient<IReportGraphProjectExecutionFetcher, ReportGraphProjectExecutionFetcher>();
            services.AddSingleton<GraphProjectExportType>();

            // Because the query is a singleton, the fetcher injected into it is created once and
            // kept for the query's lifetime. Returns the same collection for chaining.
            return services
                .AddSingleton<ReportsModuleQuery>()
                .AddSingleton<ReportsModuleMutation>();
        }
    }
}
