/*
 * Registers the export feature's services with the dependency injection container. AddExportModule
 * is the only public entry point. It chains the project part, the environment part, the engine's
 * export registrations and the two export-history builders. Every service registered here is
 * transient, so each resolution gets a new instance.
 */
using AlraLio.Domain.Export.Environment.Builders;
using AlraLio.Domain.Export.Environment.Contracts;
using AlraLio.Domain.Export.Environment.Services;
using AlraLio.Domain.Export.Project.Builders;
using AlraLio.Domain.Export.Project.Contracts;
using AlraLio.Domain.Export.Project.Mappers;
using AlraLio.Domain.Export.Project.Refiners;
using AlraLio.Domain.Export.Project.Services;
using AlraLio.Domain.Export.Validations;
using AlraLio.Dtos.Activities.Rdb;
using AlraLio.Engine.Exports;
using Microsoft.Extensions.DependencyInjection;

namespace AlraLio.Domain.Export
{
    internal static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddExportModule(this IServiceCollection services)
        {
            // The history builders are registered as concrete classes, so they are resolved by
            // their own type rather than through an interface.
            return services
                .AddExportProjectModule()
                .AddExportEnvironmentModule()
                .AddEngineExport()
                .AddTransient<EnvironmentExportHistoryBuilder>()
                .AddTransient<ProjectExportHistoryBuilder>();
        }

        private static IServiceCollection AddExportProjectModule(this IServiceCollection services)
        {
            // Wires the project export handler, its querier and the set of mappers that turn
            // project entities into export DTOs. It also registers the file-name validation closed
            // over project export history and a refiner for RdbCompareActivityDto.
            return services
                .AddTransient<IExportProjectModuleHandler, ExportProjectModuleHandler>()
                .AddTransient<IGraphProjectQuerier, GraphProjectQuerier>()
                .AddTransient<IProjectMapper, ProjectMapper>()
                .AddTransient<IGraphProjectActivityMapper, GraphProjectActivityMapper>()
                .AddTransient<IActivityMapper, ActivityMapper>()
                .AddTransient<IGenericActivityMapper, GenericActivityMapper>()
                .AddTransient<IWinFormsActivityMapper, WinFormsActivityMapper>()
                .AddTransient<IHttpActivityMapper, HttpActivityMapper>()
                .AddTransient<ITestCaseMapper, TestCaseMapper>()
                .AddTransient<ExportHistoryFileNameValidation<Project.Entities.ProjectExportHistory>>()
                .AddTransient<IActivityDtoRefiner<RdbCompareActivityDto>, RdbCompareActivityDtoRefiner>();
        }

        private static IServiceCollection AddExportEnvironmentModule(this IServiceCollection services)
        {
            // Registers the environment export handler, its querier, its own closed copy of the
            // file-name validation for environment export history, and the environment custom
            // mocker.
            return services
                .AddTransient<IExportEnvironmentModuleHandler, ExportEnvironmentModuleHandler>()
                .AddTransient<IEnvironmentQuerier, EnvironmentQuerier>()
                .AddTransient<ExportHistoryFileNameValidation<Environment.Entities.EnvironmentExportHistory>>()
                .AddTransient<IEnvironmentCustomMocker, EnvironmentCustomMocker>();
        }
    }
}
