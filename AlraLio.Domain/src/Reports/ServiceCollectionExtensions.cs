/*
 * Registers the reports module with the dependency-injection container and returns the same
 * collection so calls can be chained. It registers the report-log builders, access control for
 * report logs with their user-group permissions, and the report generator services, including the
 * generating context for version-and-user-group requests.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Identity.Helpers;
using AlraLio.Domain.Reports.Builders;
using AlraLio.Domain.Reports.Contexts;
using AlraLio.Domain.Reports.Entities;
using AlraLio.Domain.Reports.Generators;

namespace AlraLio.Domain.Reports
{
    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddReportsModule(this IServiceCollection services)
        {
            // Transient builders give each resolution a fresh builder, so per-entity state isn't
            // shared. The parameters builder is scoped.
            services
                .AddTransient<ReportLogBuilder>()
                .AddTransient<ReportLogUserGroupPermissionsBuilder>()
                .AddTransient<ReportByVersionAndUserGroupsRequestBuilder>()
                .AddScoped<IReportGeneratorApplicationParametersBuilder, ReportGeneratorApplicationParametersBuilder>();

            // Links ReportLog to its permission entity type and the builder that creates those
            // permission records.
            services.AddEntityAccessControl<ReportLog, ReportLogUserGroupPermissions, ReportLogUserGroupPermissionsBuilder>();

            // These scoped services resolve to one instance per scope, so services resolved in the
            // same scope share them.
            services
                .AddScoped<IReportGeneratorService, ReportGeneratorService>()
                .AddScoped<IReportGeneratorMailDispatcher, ReportGeneratorMailDispatcher>()
                .AddScoped<IReportGeneratorApplicationRunner, ReportGeneratorApplicationRunner>()
                .AddScoped<IReportGeneratorApplicationManager, ReportGeneratorApplicationManager>()
                .AddScoped<IReportGeneratingContext<ReportByVersionAndUserGroupsRequest>, ReportByVersionAndUserGroupsGeneratingContext>();

            return services;
        }
    }
}
