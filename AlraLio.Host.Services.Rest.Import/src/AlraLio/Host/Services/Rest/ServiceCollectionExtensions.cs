/*
 * Registers the import pipeline's services with the dependency injection container. The public
 * AddRestService adds the private import set first and then the graph project import handler, and
 * hands back the same collection so calls can be chained. Most import services are scoped, so one
 * instance is shared across a request. The schema validator keeps no state and is a singleton. The
 * UID regenerator is transient because it holds per-run mapping dictionaries.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Host.Contracts.Rest.Import.Contracts;
using AlraLio.Host.Services.Rest.Import.Contracts;
using AlraLio.Host.Services.Rest.Import.Services;
using AlraLio.Host.Services.Rest.Import.Services.Analyzers;
using AlraLio.Host.Services.Rest.Import.Services.Appliers;

namespace AlraLio.Host.Services.Rest
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddRestService(this IServiceCollection services)
        {
            services
                .AddImportServices()
                .AddTransient<IImportGraphProjectHandler, ImportGraphProjectHandler>();

            return services;
        }

        private static IServiceCollection AddImportServices(this IServiceCollection services)
        {
            // Each resolution of the UID regenerator yields a new instance with empty mappings.
            // Scoped services such as the activity discovery are shared by the handlers within one
            // scope.
            services
                .AddTransient<IGraphProjectUidRegeneratorService, GraphProjectUidRegeneratorService>()
                .AddScoped<IImportActivityHandler, ImportActivityHandler>()
                .AddScoped<IImportGraphProjectServices, ImportGraphProjectServices>()
                .AddScoped<IImportFixedActivityMapper, ImportFixedActivityMapper>()
                .AddScoped<IImportActivityDiscovery, ImportActivityDiscovery>()
                .AddScoped<IImportActivityServiceManager, ImportActivityServiceManager>()
                .AddScoped<IGraphProjectInputModifier, GraphProjectInputModifier>()
                .AddScoped<IGraphProjectImportStatusService, GraphProjectImportStatusService>()
                .AddScoped<IImportTestCaseHandler, ImportTestCaseHandler>()
                .AddSingleton<IGraphProjectImportSchemaValidator, GraphProjectImportSchemaValidator>()
                .AddTransient<IImportCredentialRequirementAnalyzer, DatabaseCredentialRequirementAnalyzer>()
                .AddTransient<IImportCredentialRequirementAnalyzer, GitCredentialRequirementAnalyzer>()
                    .AddTransient<IImportCredentialApplier, DatabaseCredentialApplier>()
                    .AddTransient<IImportCredentialApplier, GitRepositoryCredentialApplier>()
                .AddTransient<IImportCredentialRequirementsService, ImportCredentialRequirementsService>();

            return services;
        }
    }
}
