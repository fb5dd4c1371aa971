/*
 * Registers the import module's own services as transient, so each resolution gets a new instance,
 * and pulls in the engine's import registrations through AddEngineImport.
 */
using Microsoft.Extensions.DependencyInjection;
using AlraLio.Domain.Import.Builders;
using AlraLio.Domain.Import.Environment.Contracts;
using AlraLio.Domain.Import.Environment.Services;
using AlraLio.Domain.Import.Projects.Serialization;
using AlraLio.Engine.Imports;

namespace AlraLio.Domain.Import
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection AddImportModule(this IServiceCollection services)
        {
            services.AddTransient<ImportHistoryBuilder>();

            services.AddEngineImport();
            
            services.AddTransient<IEnvironmentCreator, EnvironmentCreator>();
            services.AddTransient<IEnvironmentVariableImporter, EnvironmentVariableImporter>();
            // The handler needs the creator and the variable importer registered just above;
            // removing either one makes the handler unresolvable.
            services.AddTransient<IImportEnvironmentModuleHandler, ImportEnvironmentModuleHandler>();
            services.AddTransient<IImportSerialization, ImportSerialization>();

            return services;
        }
    }
}
